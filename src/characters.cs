/*
 * Drives a character-selection carousel: each frame it slides the RectTransforms in ch toward a
 * left, centre or right slot around the static selected index, shows that character's price and
 * matching ab object, and nextch steps the index.
 */
using UnityEngine;
using UnityEngine.UI;

public class characters : MonoBehaviour {

public static int character = 1;
public static int selectedcharecter=1;
public GameObject vse;
public Text price;
public GameObject[] ab;
public RectTransform [] ch;
public float x, y , z,speed;
Vector3 v1, v2, v3,v4;

	// Use this for initialization
	void Start () {
		  // Slots share y and z; only x differs: -150 left, 0 centre, 150 right.
		  v1.x = -150; 
		  v1.y = -69; 
		  v1.z = -53;
		v2 = v1;
		v2.x=0;
		v3=v1;
		v3.x=150;

	}
	
	// Update is called once per frame
	void Update () {
	
		// character is 1-based. With character 2, ch[0] slides left, ch[1] to the centre and ch[2]
		// onward to the right.
		for (int i=0; i<ch.Length; i++) {
			if(i==character-1)
			{
				ch[i].localPosition = Vector3.Lerp(ch[i].localPosition,v2,speed);

			}
			if(i+1<character)
			{
				ch[i].localPosition = Vector3.Lerp(ch[i].localPosition,v1,speed);
			}
			if(i>=character )
			{
				ch[i].localPosition = Vector3.Lerp(ch[i].localPosition,v3,speed);
			}
		}

		//uibutton
		switch (character) {
		case 1:
			price.text="0000";
			ab[0].SetActive(true);
			break;
		case 2:
			price.text="3000";
			ab[1].SetActive(true);
			break;
		case 3:
			price.text="10000";
			ab[2].SetActive(true);
			break;
		case 4:
			price.text="20000";
			ab[3].SetActive(true);
			break;
		}
		for(int i=0; i<ab.Length; i++)
		{
			if(i!=character-1)
			{
				ab[i].SetActive(false);
			}
		}

	}


	void newcoord(int da_net)
	{
	}

	public void nextch(int da_net)
	{
		sounds.clicksoundb = true;
		if (da_net == 1 && character<ch.Length) {
						character++;
				}
		if (da_net == 0 && character>1) {
			character--;
		}
	}

}
