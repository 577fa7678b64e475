/*
 * Plays all game audio from static request flags. Other classes set a flag to true; the next
 * Update here clears it and plays the clip when soundsON_OFF is 1. Awake builds two looping theme
 * sources on their own objects. Every frame, menuThemeSound and playThemeSound start or stop them
 * according to menuthemesoundb and playthemesoundb. During a fight, a zombie sound repeats on a
 * frame countdown.
 */
using UnityEngine;

public class sounds : MonoBehaviour
{
    public AudioClip s_fightudar, s_click, s_laser, s_boom, s_shot, s_menutheme, s_pickuppill, s_zombies, s_playtheme, s_udar, s_powerup, s_podschet;
    private AudioSource source;
    /// <summary>
    /// Volume for podschetSound. It stays 0 unless another class sets it.
    /// </summary>
    public static float podschetvolume = 0;
    /// <summary>
    /// Frame countdown for the repeating zombie sound during a fight.
    /// </summary>
    private int sheta;
    private GameObject playthemeobj, menuthemeobj;

    public static bool fightudarsoundb, clicksoundb, lasersoundb, boomsoundb, shotsoundb, menuthemesoundb, podschetsoundb,
                      pillsoundb, zombiesoundb, playthemesoundb, udarsoundb, powerupsoundb;
    /// <summary>
    /// Uses Awake so that both theme objects exist before any Update. The menu theme is requested
    /// on and the play theme off.
    /// </summary>
    private void Awake() {
        menuthemesoundb = true;
        playthemesoundb = false;
        clicksoundb = false;
        source = GetComponent<AudioSource>();

        playthemeobj = new GameObject("playthemeobj");
        playthemeobj.AddComponent<AudioSource>();
        playthemeobj.GetComponent<AudioSource>().clip = s_playtheme;
        playthemeobj.GetComponent<AudioSource>().volume = 0.1f;
        playthemeobj.GetComponent<AudioSource>().loop = true;

        menuthemeobj = new GameObject("menuthemeobj");
        menuthemeobj.AddComponent<AudioSource>();
        menuthemeobj.GetComponent<AudioSource>().clip = s_menutheme;
        menuthemeobj.GetComponent<AudioSource>().volume = 0.2f;
        menuthemeobj.GetComponent<AudioSource>().loop = true;
    }
    void Update(){
        if(playergo.fight && playergo.soundsON_OFF == 1){
            // sheta is 0 on the first fight frame, so the sound plays at once. It is then set to
            // 75 and decremented, and it reaches 0 again 75 frames later, so timing depends on
            // frame rate.
            if(sheta == 0){
            zombieSound();
            sheta = 75;
            }
            sheta--;
        }
        if(pillsoundb){
            // Each flag is cleared even when sound is off, so requests made while muted are
            // dropped, not delayed.
            pillsoundb = false;
            if(playergo.soundsON_OFF == 1){pickupPillSound();}
        }
        if(zombiesoundb){
            zombiesoundb = false;
            if(playergo.soundsON_OFF == 1){zombieSound();}
        }
        if(udarsoundb){
            udarsoundb = false;
            if(playergo.soundsON_OFF == 1){udarSound();}
        }
        if(powerupsoundb){
            powerupsoundb = false;
            if(playergo.soundsON_OFF == 1){powerupSound();}
        }
        if(podschetsoundb){
            podschetsoundb = false;
            if(playergo.soundsON_OFF == 1){podschetSound();}
        }
        if(shotsoundb){
            shotsoundb = false;
            if(playergo.soundsON_OFF == 1){shotSound();}
        }
        if(boomsoundb){
            boomsoundb = false;
            if(playergo.soundsON_OFF == 1){boomSound();}
        }        
        if(lasersoundb){
            lasersoundb = false;
            if(playergo.soundsON_OFF == 1){laserSound();}
        }
        if(clicksoundb){
            clicksoundb = false;
            if(playergo.soundsON_OFF == 1){clickSound();}
        }    
        if(fightudarsoundb){
            fightudarsoundb = false;
            if(playergo.soundsON_OFF == 1){fightUdarSound();}
        }    
        menuThemeSound();
        // & binds tighter than &&, which binds tighter than ||. The theme is handled when sound is
        // on and either start is true and the theme is not playing, or neither start nor menu is
        // true.
        if(playergo.soundsON_OFF == 1 && playergo.start &!playthemeobj.GetComponent<AudioSource>().isPlaying || playergo.soundsON_OFF == 1 && !playergo.start && !playergo.menu){playThemeSound();}
    }

    public void pickupPillSound(){
        source.PlayOneShot(s_pickuppill, 2f);
    }
    public void zombieSound(){
        source.PlayOneShot(s_zombies, 0.3f);
    }
    public void udarSound(){
        source.PlayOneShot(s_udar, 1f);
    }
    public void powerupSound(){
        source.PlayOneShot(s_powerup, 1f);
    }
    public void podschetSound(){
        source.PlayOneShot(s_podschet, podschetvolume);
    }
    public void shotSound(){
        source.PlayOneShot(s_shot, 1f);
    }
    public void boomSound(){
        source.PlayOneShot(s_boom, 1f);
    }
    public void laserSound(){
        source.PlayOneShot(s_laser, 2f);
    }
    public void clickSound(){
        source.PlayOneShot(s_click, 3f);
    }
    public void fightUdarSound(){
        source.PlayOneShot(s_fightudar, 3f);
    }
    public void playThemeSound(){
            // The theme stops whenever playthemesoundb is false; playergo clears that flag when
            // the fight begins.
            if(playthemesoundb && !playthemeobj.GetComponent<AudioSource>().isPlaying){
                playthemeobj.GetComponent<AudioSource>().Play();
            }
            if(!playthemesoundb){
                playthemeobj.GetComponent<AudioSource>().Stop();
            }
        
    }
     public void menuThemeSound(){
            if(menuthemesoundb && playergo.soundsON_OFF == 1 && !menuthemeobj.GetComponent<AudioSource>().isPlaying){
                menuthemeobj.GetComponent<AudioSource>().Play();
            }
            if(!menuthemesoundb){
                menuthemeobj.GetComponent<AudioSource>().Stop();
            }
    }
}
