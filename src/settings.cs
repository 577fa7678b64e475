using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Placeholder behaviour.
/// </summary>
public class settings : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
