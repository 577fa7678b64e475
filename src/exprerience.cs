/*
 * Builds a 50-entry XP threshold table, and each frame levels up the shared playergo counters,
 * scales this RectTransform's x by xp over threshold, and prints the progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class exprerience : MonoBehaviour {

	int [] levels = new int[50];
	public Text leveltxt;
	// Use this for initialization
	void Start () {
		for (int i =0; i <levels.Length; i++) {
			if(i==0){
				// Each threshold is 1.25 times the previous one, truncated: 50, 62, 77.
				levels[i]=50;
			}else{		
				levels[i]=(int)(levels[i-1]*1.25f);
			}
		}
		Debug.Log (playergo.xp/levels[playergo.level] + " " + playergo.xp + " " + levels[playergo.level]);
	}
	
	// Update is called once per frame
	void Update () {
		if (playergo.xp>=levels[playergo.level]) {
			playergo.level++;
			playergo.xp=0;
		}
		Vector3 v3 = gameObject.GetComponent<RectTransform>().localScale;
		v3.x = playergo.xp/levels[playergo.level];
		gameObject.GetComponent<RectTransform>().localScale = v3;
		leveltxt.text = "LEVEL "+playergo.level.ToString() +"(" +playergo.xp+"/"+levels[playergo.level]+")";
	}
}
