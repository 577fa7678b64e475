/*
 * Hides the zombie group and moves it back to z -70 whenever it passes z -53 with no game over.
 */
using UnityEngine;

public class zombies : MonoBehaviour
{
    Vector3 v;
    void Start()
    {
        v = this.transform.position;
        v.z = -70;
        v.y = 0.02f;
    }

    void Update()
    {
        if(this.transform.position.z > -53 && !playergo.gameover){
            this.gameObject.SetActive(false);
            this.transform.position = v;
        }
    }
}
