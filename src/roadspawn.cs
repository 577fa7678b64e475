using UnityEngine;

/// <summary>
/// Spawns the next road piece once this piece has moved past z = 25.
/// </summary>
public class roadspawn : MonoBehaviour
{
    public GameObject road;
    private bool spawn = true;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(spawn){
            if(this.transform.position.z < 25){
            Vector3 v = road.transform.position;
            // The prefab's own position is moved to z = 113 before cloning, so the copy appears
            // ahead.
            v.z = 113;
            road.transform.position = v;
            Instantiate(road);
            // Each piece spawns its successor only once.
            spawn = false;
        }
        }
    }
}
