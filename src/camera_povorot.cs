using UnityEngine;

/// <summary>
/// First turns toward secondcam, then, once the turn latches, follows secondcam2 in both rotation
/// and position while the game runs.
/// </summary>
public class camera_povorot : MonoBehaviour {

	public Transform secondcam, secondcam2;
	public GameObject zombies;
	public float speed;
	bool b1=true;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (playergo.start) {
			
			if (b1) {
				transform.rotation = Quaternion.Lerp (transform.rotation,secondcam.rotation,speed);	
			}
			// Phases switch once the quaternion y component nears -1 or +1 (the same half turn); after
			// that b1 stays false.
			if (Mathf.Abs(transform.rotation.y)>=0.9999f || !b1) {
				b1=false;
				transform.rotation = Quaternion.Lerp (transform.rotation,secondcam2.rotation,speed);	
				transform.position = Vector3.Lerp(transform.position,secondcam2.position,speed);
			}
			
		}

		// On game over the camera turns back toward secondcam unless a fight is in progress.
		if(playergo.gameover && !playergo.fight)
		{    
			transform.rotation = Quaternion.Lerp (transform.rotation,secondcam.rotation,speed);		
		}
		
		

	}

}
