/*
 * Runs the close-range fight that follows a lost run. Once playergo.fight turns on, FixedUpdate
 * does a one-time setup: it sets control.playerposition to 5, shows the black overlay, destroys
 * every object tagged "block" and starts shet. After that, every step it sets the two health bars
 * and ends the fight when either side's health reaches zero. The right button calls rightattack.
 * Each tap alternates between a right-hand and a left-hand animation and subtracts a per-character
 * amount from the enemy's health.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class minifight : MonoBehaviour
{
    public GameObject bar, fbar;
    public GameObject fighter;
    public GameObject minifightlayout;
    public GameObject black;
    public GameObject fcamera;
    public GameObject hands;
    public GameObject[] chs;
    public GameObject hand2l, hand2r, hand3l, hand3r;
    public GameObject ab2s, ab3s;
    private GameObject ab2, ab3;
    public Button rightbtn, leftbtn;
    public Animator anim11, anim12, anim21, anim22, anim31, anim32, anim41, anim42; 
    public ParticleSystem ab41, ab42;
    private GameObject[] blocks;
    /// <summary>
    /// proverka guards the one-time setup: it is 0 until the first fighting step, then 1, and
    /// nothing here sets it back. sheta counts right-button taps, and its parity picks the hand.
    /// </summary>
    private int proverka, sheta;
    /// <summary>
    /// fhp2 keeps the starting enemy health so that fbar can show fhp/fhp2 as a fraction.
    /// </summary>
    private float fhp2;
    private Vector3 vhand2l, vhand2r;
    private float fhp = 100f;
    // Start is called before the first frame update
    void Start()
    {
        sheta = 0;
        // Enemy health scales with playergo.level. At level 3 both fhp and fhp2 are 30, so the bar
        // starts full. At level 0 fhp is 0, which already meets the end condition on the first
        // fighting step.
        fhp = playergo.level*10;
        fhp2 = playergo.level*10;
        rightbtn.onClick.AddListener(rightattack);
        leftbtn.onClick.AddListener(leftattack);
    }

    void FixedUpdate()
    {
        if(playergo.fight){
        if(proverka==0){
            proverka = 1;
            control.playerposition = 5;
            fcamera.transform.rotation = new Quaternion(0, 0, 0, 0);
            black.SetActive(true);
            StartCoroutine(shet());
            // Removing all remaining obstacles keeps blocks from the run out of the fight.
            blocks = GameObject.FindGameObjectsWithTag("block");
            for(int i = 0; i < blocks.Length; i++){
                Destroy(blocks[i]);
            }
        }
        // Player health is measured against a fixed 100, the value playergo.Start sets. For
        // example, hp 40 fills the bar to 0.4.
        bar.GetComponent<Image>().fillAmount = playergo.hp/100f;
        fbar.GetComponent<Image>().fillAmount = fhp/fhp2;
        // Setting begingameover also stops playergo from raising fight again, because its
        // zombie-distance check requires !begingameover. Clearing fight stops this block on the
        // next step.
        if(playergo.hp <= 0 || fhp <= 0){
            playergo.begingameover = true;
            playergo.fight = false;
        }
        }
    }

    /// <summary>
    /// Shows the layout at once and reveals the fighter after one second. The overlay is removed
    /// last, so the model switch happens behind it.
    /// </summary>
    IEnumerator shet(){
        minifightlayout.SetActive(true);
        yield return new WaitForSeconds(1);
        fighter.SetActive(true);
        hands.SetActive(true);
        // Only selectedcharecter values 1 to 4 show a model, using chs[value-1].
        if(characters.selectedcharecter == 1){
            chs[0].SetActive(true);
        }
        if(characters.selectedcharecter == 2){
            chs[1].SetActive(true);
        }
        if(characters.selectedcharecter == 3){
            chs[2].SetActive(true);
        }
        if(characters.selectedcharecter == 4){
            chs[3].SetActive(true);
        }
        black.SetActive(false);
    }

    private void rightattack(){
        // Taps alternate hands. The first tap (sheta 0) takes the right branch, the second takes
        // the left, and so on.
        if(sheta%2==0){
          switch(characters.selectedcharecter){
            case 1:
              // Passing normalized time 0 restarts the clip from its beginning even if it is
              // already playing.
              anim11.Play("fight_1r", -1, 0f);
              // Damage per tap is 2, 3, 4 or 5 for characters 1 to 4. At level 3 (fhp 30),
              // character 4 needs six taps.
              fhp-=2;
              sounds.fightudarsoundb = true;
            break;
            case 2:
              anim21.Play("fight_2r", -1, 0f);
              fhp-=3;
              sounds.lasersoundb=true;
              // Spawns a fresh copy of the effect prefab at the hand that matches the branch.
              ab2 = Instantiate(ab2s);
              ab2.transform.position = hand2r.transform.position;
            break;
            case 3:
              anim31.Play("fight_3r", -1, 0f);
              fhp-=4;
              sounds.lasersoundb = true;
              ab3 = Instantiate(ab3s);
              ab3.transform.position = hand3r.transform.position;
            break;
            case 4:
              anim41.Play("fight_4r", -1, 0f);
              fhp-=5;
              // Clear followed by Play restarts the particle effect from empty on each tap.
              ab41.Clear();
              ab41.Play();
              sounds.shotsoundb=true;
            break;
          }  
        }else{
            switch(characters.selectedcharecter){
            case 1:
              anim12.Play("fight_1l", -1, 0f);
              fhp-=2;
              sounds.fightudarsoundb = true;
            break;
            case 2:
              anim22.Play("fight_2l", -1, 0f);
              fhp-=3;
              sounds.lasersoundb=true;
              ab2 = Instantiate(ab2s);
              ab2.transform.position = hand2l.transform.position;
            break;
            case 3:
              anim32.Play("fight_3l", -1, 0f);
              fhp-=4;
              sounds.lasersoundb = true;
              ab3 = Instantiate(ab3s);
              ab3.transform.position = hand3l.transform.position;
            break;
            case 4:
              anim42.Play("fight_4l", -1, 0f);
              fhp-=5;
              ab42.Clear();
              ab42.Play();
              sounds.shotsoundb=true;
            break;
          }  
        }
        // The counter advances even when no case matches, so the hand still alternates.
        sheta++;
    }

    private void leftattack(){
        
    }
}
