/*
 * Drives the menu, run, pause, shop, upgrades and game-over screens by switching GameObjects,
 * cameras and the canvas camera in response to button clicks and to static flags on playergo,
 * characters, sounds and powerups. Start loads saved progress from PlayerPrefs into those statics
 * and wires the buttons, and save writes the same keys back. Update watches playergo.begingameover
 * to open the game-over layout and start podschet, which counts the run's score into xp and then
 * pays out money bonuses before showing the return-to-menu button. Leaving a run or pause reloads
 * the scene with Application.LoadLevel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class interfacecontrol : MonoBehaviour {
	public GameObject START;
	public GameObject TOMENU;
	public GameObject PAUSE;
	public GameObject camera1;
	public GameObject camera2;
	public GameObject camera3;
	public GameObject gameoverlayout;
	public GameObject pauselayout;
	public GameObject shoplayout;
	public GameObject upgradeslayout;
	public GameObject CONTINUE;
	public GameObject MENUfromPAUSE;
	public GameObject MENUfromSHOP;
	public GameObject hands;
	public GameObject experience;
	public GameObject BONUStxt;
	public GameObject FIGHTBONUStxt;
	public GameObject minifight;
	public GameObject SHOP;
	public GameObject settingslayout;
	public GameObject SETTINGS;
	public GameObject UPGRADES;
	public GameObject CHARACTERS;
	public GameObject ABILITIES;
	public GameObject scoretxt;
	public GameObject moneytxt;
	public GameObject money2txt;

	/// <summary>
	/// Indexed by selected character minus one, so the code expects at least four entries.
	/// </summary>
	public GameObject[] abilities;
	/// <summary>
	/// Element i is shown only when i equals selectedcharecter minus one.
	/// </summary>
	public GameObject[] chs;

	public Canvas canvas;
	
	private Button STARTbtn;
	private Button SHOPbtn;
	private Button TOMENUbtn;
	private Button PAUSEbtn;
	private Button CONTINUEbtn;
	private Button MENUfromPAUSEbtn;
	private Button MENUfromSHOPbtn;
	private Button SETTINGSbtn;
	public Button MENUfromUPGRADESbtn;
	public Button UPGRADESfromMENUbtn;

	public Animator SHOPanimator;
	public Animator UPGRADESAnimator;

	private Color newcolor;


	/// <summary>
	/// Holds the last string built by newbalance.
	/// </summary>
	private string vivod;
	/// <summary>
	/// score2, money2 and money3 hold the counts still to be paid out by podschet.
	/// </summary>
	private int score2;
	private int money2;
	private int money3;


	// Use this for initialization
	void Start (){
		
		score2=0;
		money2=0;
		money3=0;
		// On a first run the defaults give character 1 as owned (ch1have 1) and sounds on
		// (soundsON_OFF 1).
		powerups.magnetlevel = PlayerPrefs.GetInt ("magnetlevel",0);
		powerups.multiplierlevel = PlayerPrefs.GetInt ("multiplierlevel",0);
		powerups.multiplier2level = PlayerPrefs.GetInt ("multiplier2level",0);
		playergo.money=PlayerPrefs.GetInt("money",0);
		playergo.record=PlayerPrefs.GetInt("record",0);
		playergo.ch1have=PlayerPrefs.GetInt("ch1have",1);
		playergo.ch2have=PlayerPrefs.GetInt("ch2have",0);
		playergo.ch3have=PlayerPrefs.GetInt("ch3have",0);
		playergo.ch4have=PlayerPrefs.GetInt("ch4have",0);
		playergo.level=PlayerPrefs.GetInt("level",0);
		playergo.xp=PlayerPrefs.GetFloat("xp",0);
		playergo.soundsON_OFF = PlayerPrefs.GetInt ("soundsON_OFF",1);
		STARTbtn = START.GetComponent<Button> ();
		STARTbtn.onClick.AddListener(() => {STARTmet (); });
		
		TOMENUbtn = TOMENU.GetComponent<Button> ();
		TOMENUbtn.onClick.AddListener(() => {TOMENUmet (); });

		PAUSEbtn = PAUSE.GetComponent<Button> ();
		PAUSEbtn.onClick.AddListener(() => {PAUSEmet (); });

		CONTINUEbtn = CONTINUE.GetComponent<Button> ();
		CONTINUEbtn.onClick.AddListener(() => {CONTINUEmet (); });

		MENUfromPAUSEbtn = MENUfromPAUSE.GetComponent<Button> ();
		MENUfromPAUSEbtn.onClick.AddListener(() => {MENUfromPAUSEmet (); });

		MENUfromSHOPbtn = MENUfromSHOP.GetComponent<Button> ();
		MENUfromSHOPbtn.onClick.AddListener(() => {MENUfromSHOPmet (); });

		SHOPbtn = SHOP.GetComponent<Button> ();
		SHOPbtn.onClick.AddListener(() => {SHOPmet (); });

		// These two Buttons are assigned in the inspector, while the others are fetched with
		// GetComponent.
		UPGRADESfromMENUbtn.onClick.AddListener(UPGRADESfromMENUmet);

		MENUfromUPGRADESbtn.onClick.AddListener(MENUfromUPGRADESmet);

		SETTINGSbtn = SETTINGS.GetComponent<Button> ();
		SETTINGSbtn.onClick.AddListener(() => {SETTINGSmet (); });
		moneytxt.GetComponent<Text>().text = newbalance(playergo.money);
		// The score text shows the saved record, not the current run's score.
		scoretxt.GetComponent<Text>().text = newbalance(playergo.record);
	}
	
	// Update is called once per frame
	void  Update (){
		moneytxt.GetComponent<Text>().text = newbalance(playergo.money);
		// Runs once per game over, because begingameover is cleared below and the layout's active
		// check blocks re-entry while it is visible.
		if ((playergo.begingameover) && (!gameoverlayout.activeInHierarchy)&&(!playergo.menu)&&(!playergo.start)) {
			camera2.SetActive (false);
			minifight.SetActive(false);
			canvas.worldCamera=camera3.GetComponent<Camera>();
			gameoverlayout.SetActive (true);
			// Seeds the payouts only when score2 is zero. Example: score 500 at level 2 gives
			// money2 = 500/50*2 = 20 (integer division first) and money3 = 10; a score of 49 gives
			// money2 0.
			if (score2==0){
				score2=playergo.score;
				money2 = playergo.score/50*playergo.level;
				money3 = playergo.level*5;
			}
			StartCoroutine(podschet ());
			playergo.begingameover=false;
			experience.SetActive(true);
		}

		// Keeps the pause button and abilities visible exactly while playergo.start holds, so
		// PAUSEmet and CONTINUEmet also drive these by changing start.
		if ((!PAUSE.activeInHierarchy)&&(playergo.start)){
			PAUSE.SetActive(true);
			ABILITIES.SetActive(true);
		}
		if ((PAUSE.activeInHierarchy)&&(!playergo.start)){
			PAUSE.SetActive(false);
			ABILITIES.SetActive(false);
		}
		// In the menu the selected character's ability icon and life count are reapplied every frame.
		if (!playergo.start && playergo.menu){
			if (characters.selectedcharecter==1){
				abilities[0].SetActive(true);
				playergo.lives=1;
			}
			else {abilities[0].SetActive(false);}
			
			if (characters.selectedcharecter==2){
				abilities[1].SetActive(true);
				playergo.lives=1;
			}
			else {abilities[1].SetActive(false);}
			
			if (characters.selectedcharecter==3){
				abilities[2].SetActive(true);
				playergo.lives=2;
			}
			else {abilities[2].SetActive(false);}
			
			if (characters.selectedcharecter==4){
				abilities[3].SetActive(true);
				playergo.lives=3;
			}
			else {abilities[3].SetActive(false);}
		}
	}
	
	/// <summary>
	/// Begins a run: resets the score, swaps camera1 for camera2 and points the canvas at it, then
	/// sets lives by character (1, 1, 2, 3). A selectedcharecter outside 1 to 4 shows no ability
	/// and leaves lives as they were.
	/// </summary>
	void STARTmet(){
		sounds.menuthemesoundb=false;
		playergo.start = true;
		playergo.score = 0;
		ABILITIES.SetActive(true);
		START.SetActive(false);
		SHOP.SetActive(false);
		UPGRADES.SetActive (false);
		TOMENU.SetActive(false);
		camera1.SetActive(false);
		camera2.SetActive(true);
		SETTINGS.SetActive(false);
		sounds.playthemesoundb=true;
		sounds.zombiesoundb = true;
		sounds.clicksoundb=true;
		playergo.menu=false;
		experience.SetActive(false);
		canvas.worldCamera = camera2.GetComponent<Camera>();
		if (characters.selectedcharecter==1){
			abilities[0].SetActive(true);
			playergo.lives=1;
			
		}
		else {abilities[0].SetActive(false);}
		
		if (characters.selectedcharecter==2){
			abilities[1].SetActive(true);
			playergo.lives=1;
		}
		else {abilities[1].SetActive(false);}
		
		if (characters.selectedcharecter==3){
			abilities[2].SetActive(true);
			playergo.lives=2;
		}
		else {abilities[2].SetActive(false);}
		
		if (characters.selectedcharecter==4){
			abilities[3].SetActive(true);
			playergo.lives=3;
		}
		else {abilities[3].SetActive(false);}
		
		// Example: selectedcharecter 3 activates only chs[2].
		for (int i=0;i<chs.Length;i++){
			if (i==(characters.selectedcharecter-1)){
				chs[i].SetActive(true);
			}
			else
			{
				chs[i].SetActive(false);
			}
		}
	}
	
	void TOMENUmet(){
		// The record is raised before save so the new best is written to PlayerPrefs.
		if (playergo.score > playergo.record){
			playergo.record = playergo.score;
		}
		save();
		playergo.menu = true;
		playergo.start = false;
		playergo.gameover=false;
		playergo.begingameover=false;
		sounds.clicksoundb=true;
		camera1.SetActive(true);
		gameoverlayout.SetActive(false);
		START.SetActive(true);
		SHOP.SetActive(true);
		TOMENU.SetActive(false);
		UPGRADES.SetActive(true);
		gameoverlayout.SetActive(false);
		canvas.worldCamera = camera1.GetComponent<Camera>();
		scoretxt.GetComponent<Text>().text =  newbalance(playergo.record);
		// Reloads scene 0 after the menu, start and game-over flags are reset.
		Application.LoadLevel(0);
	}
	
	void PAUSEmet(){
		PAUSE.SetActive(false);
		pauselayout.SetActive(true);
		sounds.clicksoundb=true;
		playergo.start = false;
		ABILITIES.SetActive(false);
		// The camera moves up 2 units while paused and CONTINUEmet moves it back down, so the two
		// calls must alternate.
		camera2.transform.position+=new Vector3(0,2,0);
	}
	
	void CONTINUEmet(){
		PAUSE.SetActive(true);
		pauselayout.SetActive(false);
		sounds.clicksoundb=true;
		camera2.transform.position-=new Vector3(0,2,0);
		ABILITIES.SetActive(true);
		playergo.start = true;
	}
	
	void MENUfromPAUSEmet(){
		// Unlike TOMENUmet, this does not compare score with record before saving.
		save();
		sounds.clicksoundb=true;
		Application.LoadLevel(Application.loadedLevel);
	}
	
	void SHOPmet(){
		shoplayout.SetActive(true);
		sounds.clicksoundb=true;
		SETTINGS.SetActive(false);
		// The shop animator's "shop" integer is set to 1 here and to 2 in MENUfromSHOPmet.
		SHOPanimator.SetInteger("shop",1);
		CHARACTERS.SetActive(true);
		experience.SetActive(false);
	}
	void MENUfromSHOPmet(){
		// Leaving the shop sets characters.character back to 1.
		characters.character=1;
		SHOPanimator.SetInteger("shop",2);
		SETTINGS.SetActive(true);
		sounds.clicksoundb=true;
		CHARACTERS.SetActive(false);
		experience.SetActive(true);
		// Each ability icon shows only if that character is selected and owned (its have flag is
		// 1).
		if((characters.selectedcharecter==1)&&(playergo.ch1have==1)){
			abilities[0].SetActive(true);
		}
		else{abilities[0].SetActive(false);}
		if((characters.selectedcharecter==2)&&(playergo.ch2have==1)){
			abilities[1].SetActive(true);
		}
		else{abilities[1].SetActive(false);}
		if ((characters.selectedcharecter==3)&&(playergo.ch3have==1)){
			abilities[2].SetActive(true);
		}
		else{abilities[2].SetActive(false);}
		if((characters.selectedcharecter==4)&&(playergo.ch4have==1)){
			abilities[3].SetActive(true);
		}
		else{abilities[3].SetActive(false);}
		save();
	}
	
	void MENUfromUPGRADESmet(){
		UPGRADESAnimator.SetInteger("upgrades",2);
		sounds.clicksoundb=true;
		experience.SetActive(true);
		SETTINGS.SetActive(true);
		save();
	}
	void UPGRADESfromMENUmet(){
		upgradeslayout.SetActive(true);
		sounds.clicksoundb=true;
		SETTINGS.SetActive(false);
		experience.SetActive(false);
		UPGRADESAnimator.SetInteger("upgrades",1);
	}
	void SETTINGSmet(){
		settingslayout.SetActive(true);
	}
	/// <summary>
	/// Writes back every key that Start reads, under the same names.
	/// </summary>
	void save(){
		PlayerPrefs.SetInt("money",playergo.money);
		PlayerPrefs.SetInt("record",playergo.record);
		PlayerPrefs.SetInt("ch1have",playergo.ch1have);
		PlayerPrefs.SetInt("ch2have",playergo.ch2have);
		PlayerPrefs.SetInt("ch3have",playergo.ch3have);
		PlayerPrefs.SetInt("ch4have",playergo.ch4have);
		PlayerPrefs.SetInt("magnetlevel",powerups.magnetlevel);
		PlayerPrefs.SetInt("multiplierlevel",powerups.multiplierlevel);
		PlayerPrefs.SetInt("multiplier2level",powerups.multiplier2level);
		PlayerPrefs.SetInt("level", playergo.level);
		PlayerPrefs.SetInt ("soundsON_OFF", playergo.soundsON_OFF);
		PlayerPrefs.SetFloat ("xp", playergo.xp);
	}
	/// <summary>
	/// Pads a number to five digits, e.g. 42 becomes "00042". Values of 10000 or more are shown as
	/// is, and a negative value takes the first branch, so -5 becomes "0000-5".
	/// </summary>
	string newbalance(int chislo)
	{
		
		
		if(chislo<10)
		{
		vivod="0000"+chislo;}
		if((chislo>=10)&&(chislo<=99))
		{
			vivod="000"+chislo;
		}
		if((chislo>=100)&&(chislo<=999))
		{
			vivod="00"+chislo;
		}
		if((chislo>=1000)&&(chislo<=9999))
		{
			vivod="0"+chislo;
		}
		if((chislo>=10000))
		{
			vivod=""+chislo;
		}
		return vivod;
	}
	
	/// <summary>
	/// Pays out in stages: each remaining score point adds 1 xp every 0.01 seconds, then each
	/// money2 unit adds 1 money every 0.02 seconds. The fight bonus follows only if playergo.hp is
	/// above zero. The counting volume rises by 0.001 per tick and is set back to 0 after each
	/// stage.
	/// </summary>
	IEnumerator podschet(){
		while (score2!=0) {
			// Example: a score of 500 takes 500 waits, so at least 5 seconds.
			yield return new WaitForSeconds(0.01f);
			playergo.xp++;
			sounds.podschetsoundb=true;
			sounds.podschetvolume+=0.001f;
			score2--;			
			
		}
		sounds.podschetvolume=0f;
		yield return new WaitForSeconds(0.5f);
		BONUStxt.SetActive(true);
		yield return new WaitForSeconds(0.5f);
		while (money2!=0) {
			yield return new WaitForSeconds(0.02f);
			sounds.podschetsoundb=true;
			sounds.podschetvolume+=0.001f;
			playergo.money++;
			money2--;
		}
		sounds.podschetvolume=0f;
		if (playergo.hp>0){
			yield return new WaitForSeconds(0.5f);
			FIGHTBONUStxt.SetActive(true);
			yield return new WaitForSeconds(0.5f);
			while (money3!=0) {
				yield return new WaitForSeconds(0.02f);
				sounds.podschetsoundb=true;
				sounds.podschetvolume+=0.001f;
				playergo.money++;
				// Adds xp when the remaining count is a multiple of 3. Example: money3 10 gives xp
				// at 9, 6 and 3, for 3 xp in all.
				if(money3%3==0){
					playergo.xp++;
				}
				money3--;
			}
			sounds.podschetvolume=0f;
		}
		yield return new WaitForSeconds(0.5f);
		// The return-to-menu button appears only after every stage has finished.
		TOMENU.SetActive(true);
		
	} 
	
	public void blurtouch(){
		// Closes the settings layout opened by SETTINGSmet.
		settingslayout.SetActive(false);
	}

	public void audiochanged(){
		// Any value other than 1 turns sound on and enables both theme flags, and 1 turns it off.
		// The new value is stored only the next time save runs.
		if (playergo.soundsON_OFF!=1) {
			playergo.soundsON_OFF=1;
			sounds.playthemesoundb=true;
			sounds.menuthemesoundb=true;
		} 
		else {playergo.soundsON_OFF=0;
			sounds.playthemesoundb=false;
			sounds.menuthemesoundb=false;
		}
		Debug.Log ("changedsensor"+playergo.soundsON_OFF);
	}
}
