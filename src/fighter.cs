/*
 * Clones the brain object at the right or left hand while playergo.fight is set, costing 3 hp per
 * throw, and each frame glides each clone toward its own fixed point, destroying it once it drops
 * below y = -1.
 */
using UnityEngine;
using UnityEngine.UI;

public class fighter : MonoBehaviour {


    public GameObject handr;
    public GameObject handl;
    public GameObject brain;


    Vector3 vhandr;
    Vector3 vhandl;
    Vector3 vbrain;

    Vector3 vdestin1;
    Vector3 vdestin2;

    GameObject b1;
    GameObject b2;


    // Use this for initialization
    void Start () {
        // The right-hand clone aims at x = 1 and the left at x = -1; both aim for y = -4.5, so
        // each clone passes y = -1 and is destroyed before arriving.
        vdestin1 = new Vector3(1, -4.5f, -60);
        vdestin2 = new Vector3(-1, -4.5f, -60);
    }
	
	// Update is called once per frame
	void Update () {

        if(b1 != null)
        {
            // Each frame covers 2% of the remaining distance, so the clone slows as it nears the
            // target.
            b1.transform.position = Vector3.Lerp(b1.transform.position, vdestin1, 0.02f);
            if(b1.transform.position.y < -1)
            {
                Destroy(b1);
            }
        }

        if (b2 != null)
        {
            b2.transform.position = Vector3.Lerp(b2.transform.position, vdestin2, 0.02f);
            if (b2.transform.position.y < -1)
            {
                Destroy(b2);
            }
        }

    }

    public void fighter_right()
    {
        if (playergo.fight)
        {
            playergo.hp -= 3;
            // A new throw replaces the projectile still in flight on this side.
            Destroy(b1);
            b1 = Instantiate(brain);
            b1.transform.position = handr.transform.position;
        }
    }
    public void fighter_left()
    {
        if (playergo.fight)
        {
            playergo.hp -= 3;
            Destroy(b2);
            b2 = Instantiate(brain);
            b2.transform.position = handl.transform.position;
        }
    }
}
