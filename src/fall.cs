/*
 * Moves an object each frame according to its tag and, for most tags, removes it once it passes z
 * -165. Apart from the fight tag, nothing moves until playergo.start is set.
 */
using UnityEngine;

public class fall : MonoBehaviour {

	public int zombiespeed;
	public int abilitySpeed;
	Vector3 abilityPosition;
	// Use this for initialization
	void Start () {
	  if(this.gameObject.tag == "Ability")
		{
			abilityPosition = this.transform.position;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (this.gameObject.tag == "fight") {
			this.transform.position = this.transform.position + new Vector3(0,0,0.3f);
		}

		if (playergo.start) {

						if (this.gameObject.tag == "road" || this.gameObject.tag == "block") {
								// Road and block pieces move along their own up axis and cars
								// along forward, both at playergo.speed per second.
								this.transform.position += this.transform.up * playergo.speed * Time.deltaTime;
								if (this.transform.position.z < -165) {
										Destroy (this.gameObject);
								}
						} else if (this.gameObject.tag == "car") {
								this.transform.position += this.transform.forward * playergo.speed * Time.deltaTime;
								if (this.transform.position.z < -165) {
										Destroy (this.gameObject);
								}
						} else if (this.gameObject.tag == "Zombie") {
								// Zombies move against their forward axis at their own
								// zombiespeed.
								this.transform.position -= this.transform.forward * zombiespeed * Time.deltaTime;
								if (this.transform.position.z < -165) {
										Destroy (this.gameObject);
								}	
						} else if(this.gameObject.tag == "Ability") {
							// An ability advances 0.3 z per frame until it passes z 45. It then
							// hides, returns to the z recorded at Start and disables this
							// component, so it stays put until enabled again.
							if(this.transform.position.z > 45)
							{
								this.gameObject.SetActive(false);
								this.gameObject.transform.position = new Vector3(this.transform.position.x,this.transform.position.y,abilityPosition.z);
								this.gameObject.GetComponent<fall>().enabled = false;
							}else
							{
								this.transform.position = this.transform.position + new Vector3(0,0,0.3f);
							}
						} else if(this.gameObject.tag == "powerup") {
							// Powerups move like the default case but are never destroyed here.
							this.transform.position -= this.transform.forward * playergo.speed * Time.deltaTime;
						}else {
								this.transform.position -= this.transform.forward * playergo.speed * Time.deltaTime;
								if (this.transform.position.z < -165) {
										Destroy (this.gameObject);
								}
						}
				}
	}

}
