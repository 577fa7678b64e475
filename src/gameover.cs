/*
 * Wanders this object around a box of x 53-61 and z -22 to -15, picking a new random integer
 * target every 4 seconds.
 */
using UnityEngine;
using System.Collections;

public class gameover : MonoBehaviour {

	Vector3 v2, v3;
	public GameObject zombie;
	// Use this for initialization
	void Start () {
		v2 = randv3 ();
		StartCoroutine (smena ());
	}
	
	// Update is called once per frame
	void Update () {
		transform.position = Vector3.Lerp (transform.position, v2, 0.004f);
		// Faces a point a further 0.4% along toward the target, so it looks where it is heading.
		v3 = Vector3.Lerp (transform.position, v2, 0.004f);
		transform.LookAt(v3);

	}

	void OnTriggerEnter(Collider other){

	}

	IEnumerator smena()
	{
		while (true) {
			v2 = randv3 ();
			yield return new WaitForSeconds (4);	
		}
	}

	Vector3 randv3()
	{
		Vector3 v1 = transform.position;
		v1.x = Random.Range (53, 62);
		v1.z = Random.Range (-22, -14);
		return v1;

	}
}
