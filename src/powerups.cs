/*
 * Handles three timed powerups: magnet, score multiplier and coin multiplier. Their static levels
 * run from 0 to 5 and are bought with playergo.money, and each purchase writes money and levels to
 * PlayerPrefs. Each second, countdown drains an active powerup's indicator fill by 1/(level*10)
 * and clears its playergo flag when the fill is empty, so level n lasts about 10n ticks. Update
 * mirrors the flags onto the indicators. While the magnet is on, Update also pulls nearby pills
 * toward this object and collects them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class powerups : MonoBehaviour
{

    /// <summary>
    /// Level 0 means not bought, and 5 shows as "MAX".
    /// </summary>
    public static int magnetlevel = 0, multiplierlevel, multiplier2level;
    public GameObject magnetability, multipierability, multipier2ability;
    public Text magnetText, multiplierText, multiplier2Text;
    private GameObject[] pills;
    /// <summary>
    /// loaded stays false until countdown's first one-second wait ends, so Update does nothing
    /// during the first second.
    /// </summary>
    private bool loaded = false;

    void Start()
    {  

        StartCoroutine(countdown());

        // Each label shows the price of the next level: 100, 500, 1500, 5000 and 10000 for levels
        // 0 to 4.
        if(magnetlevel == 0){
            magnetText.text = "100";
        }
        if(magnetlevel == 1){
            magnetText.text = "500";
        }
        if(magnetlevel == 2){
            magnetText.text = "1500";
        }
        if(magnetlevel == 3){
            magnetText.text = "5000";
        }
        if(magnetlevel == 4){
            magnetText.text = "10000";
        }
        if(magnetlevel == 5){
            magnetText.text = "MAX";
        }
        /////////////////////////////////////////////////
        if(multiplierlevel == 0){
            multiplierText.text = "100";
        }
        if(multiplierlevel == 1){
            multiplierText.text = "500";
        }
        if(multiplierlevel == 2){
            multiplierText.text = "1500";
        }
        if(multiplierlevel == 3){
            multiplierText.text = "5000";
        }
        if(multiplierlevel == 4){
            multiplierText.text = "10000";
        }
        if(multiplierlevel == 5){
            multiplierText.text = "MAX";
        }
        /////////////////////////////////////////////
        if(multiplier2level == 0){
            multiplier2Text.text = "100";
        }
        if(multiplier2level == 1){
            multiplier2Text.text = "500";
        }
        if(multiplier2level == 2){
            multiplier2Text.text = "1500";
        }
        if(multiplier2level == 3){
            multiplier2Text.text = "5000";
        }
        if(multiplier2level == 4){
            multiplier2Text.text = "10000";
        }
        if(multiplier2level == 5){
            multiplier2Text.text = "MAX";
        }
        ///////////////////////////////////////////
    }

    void Update(){
        
        if(loaded){
            // Hiding an indicator also refills it to 1, so the next activation starts full.
            if(playergo.MAGNETb){ magnetability.SetActive(true);}else{ magnetability.SetActive(false);
                                                        magnetability.GetComponent<Image>().fillAmount = 1;}
            if(playergo.MULTIPLIERb){ multipierability.SetActive(true);}else{ multipierability.SetActive(false);
                                                        multipierability.GetComponent<Image>().fillAmount = 1;}
            if(playergo.MULTIPLIER2b){ multipier2ability.SetActive(true);}else{ multipier2ability.SetActive(false);
                                                        multipier2ability.GetComponent<Image>().fillAmount = 1;}

            // All pills are searched every frame.
            pills = GameObject.FindGameObjectsWithTag("pill");
            for(int i = 0; i < pills.Length; i++){
                if(playergo.MAGNETb){
                    // Pills whose z is below -40 move 8% of the way toward this object (at y 0.5)
                    // each frame. Once their z is below -50, they are collected with the
                    // per-character reward.
                    if(pills[i].transform.position.z < -40){
                        Vector3 v = this.transform.position;
                        v.y = 0.5f;
                        pills[i].transform.position = Vector3.Lerp(pills[i].transform.position, v, 0.08f); 
                        if(pills[i].transform.position.z < -50){
                            Destroy(pills[i]);
                            sounds.pillsoundb = true;
                            pluscoins(0);
                        }
                    }
                }
            }
            
        }
         
    }


    /// <summary>
    /// An argument of 0 selects the per-character reward of 1, 2, 2 or 3. Any other value is added
    /// as it is.
    /// </summary>
    public void pluscoins(int countOfCoins){
        if(countOfCoins == 0){
            switch(characters.selectedcharecter){
                    case 1:
                        playergo.money++;
                    break;
                    case 2:
                        playergo.money+=2;
                    break;
                    case 3:
                        playergo.money+=2;
                    break;
                    case 4:
                        playergo.money+=3;
                    break;
                }
        }else{
            playergo.money+=countOfCoins;
        }
        
    }

    /// <summary>
    /// Checks run from the highest level down, so each call raises at most one level. For example,
    /// level 1 with 2000 money becomes level 2 with 1500 money, and the label changes to "1500".
    /// save runs even when nothing was bought.
    /// </summary>
    public void magnetplus(){
        if(magnetlevel == 4 && playergo.money >= 10000){
            magnetlevel++;
            magnetText.text = "MAX"; 
            playergo.money-=10000;
        }
        if(magnetlevel == 3 && playergo.money >= 5000){
            magnetlevel++;
            magnetText.text = "10000";
            playergo.money-=5000;
        }
        if(magnetlevel == 2 && playergo.money >=1500 ){
            magnetlevel++;
            magnetText.text = "5000";
            playergo.money-=1500;
        }
        if(magnetlevel == 1 && playergo.money >=500 ){
            magnetlevel++;
            magnetText.text = "1500";
            playergo.money-=500;
        }
        if(magnetlevel == 0 && playergo.money >=100 ){
            magnetlevel++;
            magnetText.text = "500";
            playergo.money-=100;
        }
        save();
    }
    public void multiplierplus(){
        if(multiplierlevel == 4 && playergo.money >= 10000){
            multiplierlevel++;
            multiplierText.text = "MAX"; 
            playergo.money-=10000;
        }
        if(multiplierlevel == 3 && playergo.money >= 5000){
            multiplierlevel++;
            multiplierText.text = "10000";
            playergo.money-=5000;
        }
        if(multiplierlevel == 2 && playergo.money >=1500 ){
            multiplierlevel++;
            multiplierText.text = "5000";
            playergo.money-=1500;
        }
        if(multiplierlevel == 1 && playergo.money >=500 ){
            multiplierlevel++;
            multiplierText.text = "1500";
            playergo.money-=500;
        }
        if(multiplierlevel == 0 && playergo.money >=100 ){
            multiplierlevel++;
            multiplierText.text = "500";
            playergo.money-=100;
        }
        save();
    }
    public void multiplier2plus(){
        if(multiplier2level == 4 && playergo.money >= 10000){
            multiplier2level++;
            multiplier2Text.text = "MAX"; 
            playergo.money-=10000;
        }
        if(multiplier2level == 3 && playergo.money >= 5000){
            multiplier2level++;
            multiplier2Text.text = "10000";
            playergo.money-=5000;
        }
        if(multiplier2level == 2 && playergo.money >=1500 ){
            multiplier2level++;
            multiplier2Text.text = "5000";
            playergo.money-=1500;
        }
        if(multiplier2level == 1 && playergo.money >=500 ){
            multiplier2level++;
            multiplier2Text.text = "1500";
            playergo.money-=500;
        }
        if(multiplier2level == 0 && playergo.money >=100 ){
            multiplier2level++;
            multiplier2Text.text = "500";
            playergo.money-=100;
        }
        save();
    }

    /// <summary>
    /// The drain tick is one second. At magnetlevel 2, each tick removes 1/20 = 0.05, so a full bar
    /// empties in 20 ticks. The empty check runs even when the flag is already off, and Update
    /// refills inactive bars to 1.
    /// </summary>
    IEnumerator countdown(){
        while(true){
            yield return new WaitForSeconds(1);
            loaded = true;
            if(playergo.start){
                    if(playergo.MAGNETb == true && magnetlevel != 0){
                        magnetability.GetComponent<Image>().fillAmount-=1f/(magnetlevel*10);    
                    }
                    if(magnetability.GetComponent<Image>().fillAmount <= 0){
                        playergo.MAGNETb = false;
                    }       
                    ///////////////////////////////////////////////
                    if(playergo.MULTIPLIERb == true && multiplierlevel != 0){
                        multipierability.GetComponent<Image>().fillAmount-=1f/(multiplierlevel*10);    
                    }
                    if(multipierability.GetComponent<Image>().fillAmount <= 0){
                        playergo.MULTIPLIERb = false;
                    }
                    //////////////////////////////////////////////
                    if(playergo.MULTIPLIER2b == true && multiplier2level != 0){
                        multipier2ability.GetComponent<Image>().fillAmount-=1f/(multiplier2level*10);    
                    }
                    if(multipier2ability.GetComponent<Image>().fillAmount <= 0){
                        playergo.MULTIPLIER2b = false;
                    }
                    Debug.Log(multiplier2level);
                     
            }
        
        }
    }

    /// <summary>
    /// Writes money and all three levels under fixed PlayerPrefs keys.
    /// </summary>
    void save()
    {
        PlayerPrefs.SetInt("money",playergo.money);
        PlayerPrefs.SetInt("magnetlevel",magnetlevel);
        PlayerPrefs.SetInt("multiplierlevel",multiplierlevel);
        PlayerPrefs.SetInt("multiplier2level",multiplier2level);
    }
    


}
