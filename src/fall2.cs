using UnityEngine;

public class fall2 : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


			this.transform.position = this.transform.position + new Vector3(0,0,0.3f);
		
		// Leaving past z 15 also clears abilities.ab2b.
		if (this.transform.position.z>15) {
			Destroy(this.gameObject);
			abilities.ab2b=false;
		}
	}

}
