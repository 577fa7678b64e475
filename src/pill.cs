using UnityEngine;

/// <summary>
/// Spins the collectible only while a run is active.
/// </summary>
public class pill : MonoBehaviour
{
    private int r1, r2;
    public GameObject special;

    void Start(){

    }
    
    // Update is called once per frame
    void Update()
    {
        if(playergo.start){
            // 60 degrees per second, frame-rate independent through deltaTime.
            transform.Rotate(Vector3.up*Time.deltaTime*60, Space.Self);
        }
    }
}
