/*
 * Drives the runner through static flags (menu, start, gameover, begingameover, fight) that other
 * classes read and write as shared game state. Start resets per-run values, places the zombie
 * group behind the player and applies the chosen character. Every fixed step, shet spawns
 * obstacles and powerups on step counters and raises score and speed. After a game over, the step
 * also pulls the zombie group toward the player and raises fight once it is close. Trigger
 * contacts with blocks, pills and powerups change lives, money and powerup flags. choosech both
 * selects owned characters and buys locked ones.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class playergo : MonoBehaviour
{
    /// <summary>
    /// These flags are static so that minifight, powerups, sounds and zombies read the same values.
    /// Start restores menu, start, gameover, begingameover, speed and hp. It leaves fight, lives,
    /// money, score and level as they are.
    /// </summary>
    public static bool menu = true, start = false, gameover = false, begingameover = false, fight = false;
    public static float speed = 12f;
    public static int lives = 1, money, record = 0, score, hp = 100, soundsON_OFF = 1, level;
    public static float xp;
    public float spawnspeed;
    public GameObject zombies, house1, house2, plate, scoretxt, moneytxt, money2txt, road, hands;
    Vector3 v;
    private Vector3 zombsbeginv3;
    public GameObject MAGNET, MULTIPLIER, MULTIPLIER2;
    public static bool MAGNETb = false, MULTIPLIERb = false, MULTIPLIER2b = false;
    /// <summary>
    /// sheta counts running steps toward the next interval cut. shetb counts steps toward the next
    /// obstacle. shetb2 is the current obstacle interval in steps. shetc counts steps toward the
    /// next score tick.
    /// </summary>
    private int sheta=0, shetb=0, shetc=0, shetb2 = 100;
    public GameObject scene1;
    public GameObject[] chs, ab;
    /// <summary>
    /// A value of 1 means the character is owned, and character 1 starts owned.
    /// </summary>
    public static int ch1have=1, ch2have=0, ch3have=0, ch4have=0;
    public GameObject[] blocks;
    public static bool loaded;
    string vivod; 

    void Start()
    {  
        StartCoroutine(spawnhouses());
        // The zombie group starts behind the player, below the z -51.9 threshold that triggers the
        // fight.
        zombsbeginv3.x = -0.03f;
        zombsbeginv3.y = 0.02f;
        zombsbeginv3.z = -56.25f;
        this.zombies.transform.position = zombsbeginv3;
        menu = true;
        start = false;
        gameover = false;
        begingameover = false;
        speed = 12f;
        hp = 100;
        MAGNETb = false;
        MULTIPLIERb = false;
        MULTIPLIER2b = false;
        characters.character = characters.selectedcharecter;
        choosech();
        moneytxt.GetComponent<Text>().text = newbalance(money);
        loaded = true;
    }

    void FixedUpdate(){
        // shet runs every step, even in the menu. Its spawn counters only advance while start is
        // true.
        shet();

        // During a game over outside the fight, the zombie group covers 5% of the remaining
        // distance to the player each step, and all character models are hidden.
        if(gameover && !start && !menu && !fight){
            this.zombies.SetActive(true);
            v = this.transform.position;
            v.y = 0.02f;
            this.zombies.transform.position = Vector3.Lerp(this.zombies.transform.position, v, 0.05f);
            for(int i = 0; i < chs.Length; i++){
                chs[i].SetActive(false);
            }
        }

        // Once the group passes z -51.9, the fight begins. begingameover, which minifight sets
        // when the fight ends, stops this from firing again.
        if(this.zombies.transform.position.z > -51.9 && gameover && !begingameover){
            fight = true;
            this.zombies.SetActive(false);
            sounds.playthemesoundb = false;
        }
        if(menu){
            scene1.SetActive(true);
        }else{
            scene1.SetActive(false);
        }

        // If no model is visible during a run, chs[selectedcharecter-1] is shown again and
        // characters.character is set to 1.
        if(!menu && !gameover){
            if(!chs[0].activeInHierarchy && !chs[1].activeInHierarchy && !chs[2].activeInHierarchy && !chs[3].activeInHierarchy){
                characters.character = 1;
                chs[characters.selectedcharecter-1].SetActive(true);
            }    
        }
    }

    /// <summary>
    /// The loop lives as long as this object and waits spawnspeed seconds on every pass, whether or
    /// not a run is going.
    /// </summary>
    IEnumerator spawnhouses(){
        while(true){
            if(start){
                // Range(0, 100) gives 0 to 99, so 51 to 99 (49 of 100) picks house1 and the rest
                // pick house2.
                if(UnityEngine.Random.Range(0, 100) > 50){
                    Instantiate(house1);
                }else{
                    Instantiate(house2);
                }
            }
            yield return new WaitForSeconds(spawnspeed);
        }
    }

    void OnTriggerEnter(Collider other){
                    // A block hit costs a life and disables the player's collider. With lives
                    // left, chance re-enables the collider after 1.2 s and the block is destroyed.
                    // At zero lives, the game over begins and the block stays.
                    if(other.tag == "block"){
                lives--;
                sounds.udarsoundb = true;
                gameObject.GetComponent<CapsuleCollider>().enabled = false;
                if(lives == 0){
                    gameover = true;
                    start = false;
                    hands.SetActive(false);
                }else{
                    StartCoroutine(chance());
                    Destroy(other.gameObject);
                }
            }
            if(other.tag == "pill"){
                Destroy(other.gameObject);
                sounds.pillsoundb = true;
                // The pill reward is 1, 2, 2 or 3 for characters 1 to 4, and it doubles while
                // MULTIPLIER2b is set. This is the same table as powerups.pluscoins(0).
                switch(characters.selectedcharecter){
                    case 1:
                        if(MULTIPLIER2b){
                            money+=2;
                        }else{
                            money++;
                        }
                    break;
                    case 2:
                        if(MULTIPLIER2b){
                            money+=4;
                        }else{
                            money+=2;
                        }
                    break;
                    case 3:
                        if(MULTIPLIER2b){
                            money+=4;
                        }else{
                            money+=2;
                        }
                    break;
                    case 4:
                        if(MULTIPLIER2b){
                            money+=6;
                        }else{
                            money+=3;
                        }
                    break;
                }
                moneytxt.GetComponent<Text>().text= newbalance(money);
            }
            // A powerup is only taken once its level is above 0. Otherwise the object is left
            // untouched.
            if(other.tag == "powerup" && powerups.magnetlevel != 0){
                MAGNETb = true;
                sounds.powerupsoundb = true;
                Destroy(other.gameObject);
            }
            if(other.tag == "powerup2" && powerups.multiplierlevel != 0){
                MULTIPLIERb = true;
                sounds.powerupsoundb = true;
                Destroy(other.gameObject);
            }
             if(other.tag == "powerup3" && powerups.multiplier2level != 0){
                MULTIPLIER2b = true;
                sounds.powerupsoundb = true;
                Destroy(other.gameObject);
            }
    }

    

    /// <summary>
    /// Pads to five digits: 7 becomes "00007", 123 becomes "00123", and 54321 stays as it is.
    /// </summary>
    string newbalance(int chislo){
        if(chislo < 10){vivod = "0000" + chislo.ToString();}
        if(chislo >= 10 && chislo <= 99){vivod = "000" + chislo.ToString();}
        if(chislo >= 100 && chislo <= 999){vivod = "00" + chislo.ToString();}
        if(chislo >= 1000 && chislo <= 9999){vivod = "0" + chislo.ToString();}
        if(chislo >= 10000){vivod = chislo.ToString();}
        return vivod;
    }

    void shet(){
        // Every 161 running steps the obstacle spawn interval shrinks by one, from 100 down; it has
        // no lower bound.
        if(sheta<160){
            if(start){sheta++;}
        }else{
            shetb2--;
            sheta = 0;   
        }
        // When shetb reaches shetb2, r in 0 to 24 picks blocks[r], so blocks needs at least 25
        // entries. r values 5, 0 and 23 can also spawn a powerup, each with a further 69-in-100
        // chance (31 to 99).
        if(shetb<shetb2){
            if(start){shetb++;}
        }else{
            if(start){ 
                int r = UnityEngine.Random.Range(0, 25);
                if(r==5 && powerups.magnetlevel != 0 && !MAGNETb && UnityEngine.Random.Range(0, 100) > 30){
                    GameObject newpowerup = Instantiate(MAGNET);
                    newpowerup.transform.position = new Vector3(3.9f, 1.5f, 94.7f);
                }
                if(r==0 && !MULTIPLIERb && powerups.multiplierlevel != 0 && UnityEngine.Random.Range(0, 100) > 30){
                    GameObject newpowerup = Instantiate(MULTIPLIER);
                    newpowerup.transform.position = new Vector3(-3.5f, 0.8f, 103f);
                }
                if(r==23 && !MULTIPLIER2b && powerups.multiplier2level != 0 && UnityEngine.Random.Range(0, 100) > 30){
                    GameObject newpowerup = Instantiate(MULTIPLIER2);
                    newpowerup.transform.position = new Vector3(0, 0.8f, 100f);
                }
                // loaded is set at the end of Start, so no obstacle spawns before Start has
                // finished.
                if(loaded){
                    Instantiate(blocks[r]);
                }
            }
            shetb = 0;
        }
        // Every 41 steps (shetc runs 0 to 40, then resets), a running game gains 1 score, or 2
        // under MULTIPLIERb, and 0.1 speed.
        if(shetc<40){
            shetc++;
        }else{
            if(start){
                if(MULTIPLIERb){
                    score+=2;
                }else{
                    score++;
                }
                speed+=0.1f;
            }
            shetc=0;
        }
        if(start){scoretxt.GetComponent<Text>().text = newbalance(score);}
    }

    /// <summary>
    /// Only index characters.character-1 is handled; every other model is hidden. An owned
    /// character is shown and selected. A locked one is bought if money covers 3000, 10000 or 20000
    /// for characters 2, 3 or 4. For example, character 3 with 12000 money leaves 2000 and ch3have
    /// set to 1. Too little money shows nothing and leaves selectedcharecter unchanged.
    /// </summary>
    public void choosech(){
        sounds.clicksoundb = true;
        for(int i = 0; i < chs.Length; i++){
            if(i==characters.character-1){
                if(i == 0 && ch1have == 1){
                    chs[i].SetActive(true);
                    ab[0].SetActive(true);
                    characters.selectedcharecter = 1;
                }
                if(i == 1 && ch2have == 1){
                    chs[i].SetActive(true);
                    ab[1].SetActive(true);
                    characters.selectedcharecter = 2;
                }
                if(i == 2 && ch3have == 1){
                    chs[i].SetActive(true);
                    ab[2].SetActive(true);
                    characters.selectedcharecter = 3;
                }
                if(i == 3 && ch4have == 1){
                    chs[i].SetActive(true);
                    ab[3].SetActive(true);
                    characters.selectedcharecter = 4;
                }
                if(characters.character == 2 && money >=3000 && ch2have != 1){
                    chs[i].SetActive(true);
                    ab[1].SetActive(true);
                    ch2have = 1;
                    money-=3000;
                    characters.selectedcharecter=2;
                }
                if(characters.character == 3 && money >=10000 && ch3have != 1){
                    chs[i].SetActive(true);
                    ab[2].SetActive(true);
                    ch3have = 1;
                    money-=10000;
                    characters.selectedcharecter=3;
                }
                if(characters.character == 4 && money >=20000 && ch4have != 1){
                    chs[i].SetActive(true);
                    ch4have = 1;
                    ab[3].SetActive(true);
                    money-=20000;
                    characters.selectedcharecter=4;
                }
            }else{
                chs[i].SetActive(false);
            }
            
        }
    }

    /// <summary>
    /// Restores the collider after the grace period that OnTriggerEnter starts.
    /// </summary>
    IEnumerator chance(){
        yield return new WaitForSeconds(1.2f);
        gameObject.GetComponent<CapsuleCollider>().enabled = true;
    }
}
