/*
 * Runs a per-character special ability driven by a cooldown gauge. A once-per-second coroutine
 * fills the selected character's Image fillAmount and clears the firing flags. Update marks the
 * ability ready when the gauge is full, and fire() starts a character-specific coroutine that
 * later sets fireb. While ready and fireb are both set, Update destroys tagged blocks near the
 * player, empties the gauge and spawns one ultrabonus. Character 1 has no ability, since its gauge
 * is never filled and fire() ignores it.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class abilities : MonoBehaviour
{
    /// <summary>
    /// Gauge images, indexed by characters.selectedcharecter - 1, so character 1 uses element 0.
    /// </summary>
    public GameObject[] ab;
    public GameObject[] ab1;
    public GameObject[] ab2;
    public GameObject hand11;
    public GameObject hand12;
    public GameObject eye1;
    public GameObject eye2;
    public GameObject ultrabonus;
    public Animator rightarm;

    GameObject[] blocks;
    bool bonusspawned;
    bool ready = true;
    /// <summary>
    /// Set by the ability coroutines once the effect is live; destroing clears it each second.
    /// </summary>
    public static bool fireb;
    public static bool ab2b = false;
    GameObject newab0;
    GameObject newab1;
    GameObject newab2;
    GameObject newab3;
    Color newcolor;

    void Start()
    {
        ready = true;
        bonusspawned = false;
        ab2b = false;
        fireb = false;

        StartCoroutine(destroing());
    }

    void Update()
    {
        // A gauge of 1 counts as full, and this re-arms ready every frame while the gauge stays
        // full.
        if (ab[characters.selectedcharecter - 1].GetComponent<Image>().fillAmount >= 1)
        {
            ready = true;
        }

        if (ready && playergo.start)
        {
            blocks = GameObject.FindGameObjectsWithTag("block");
            for (int b = 0; b < blocks.Length; b++)
            {
                if (characters.selectedcharecter != 4)
                {
                    if (characters.selectedcharecter != 1 && ready && fireb)
                    {
                        // Every block closer than z = 15 goes in one frame, and ready is not
                        // cleared here, so removal continues until destroing's next tick.
                        // bonusspawned limits the bonus to one per tick.
                        if (blocks[b].transform.position.z < 15)
                        {
                            Destroy(blocks[b]);
                            ab[characters.selectedcharecter - 1].GetComponent<Image>().fillAmount = 0;
                            if (!bonusspawned)
                            {
                                Instantiate(ultrabonus);
                                bonusspawned = true;
                            }
                        }
                    }
                }
                else
                {
                    if (characters.selectedcharecter != 1 && ready && fireb)
                    {
                        if (blocks[b].transform.position.z < 15)
                        {
                            // Character 4 spares blocks at or behind z = -140, so only the band
                            // from -140 to 15 is cleared.
                            if (blocks[b].transform.position.z > -140)
                            {
                                Destroy(blocks[b]);
                                ab[characters.selectedcharecter - 1].GetComponent<Image>().fillAmount = 0;
                                if (!bonusspawned)
                                {
                                    Instantiate(ultrabonus);
                                    bonusspawned = true;
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public void fire()
    {
        if (playergo.start)
        {
            switch (characters.selectedcharecter)
            {
                // Character 2 shows both ab1 objects, and ab1met arms destruction about 0.6 s
                // later.
                case 2:
                    if (ready)
                    {
                        ab1[0].SetActive(true);
                        ab1[1].SetActive(true);
                        StartCoroutine(ab1met());
                    }
                    break;
                case 3:
                    if (ready)
                    {
                        fireb = true;
                        ab2b = true;
                        StartCoroutine(ab2met());
                    }
                    break;
                // Character 4 plays the shoot animation; ab3met arms destruction 1.2 s later.
                case 4:

                    if (ready)
                    {
                        rightarm.SetBool("shoot", true);
                        StartCoroutine(ab3met());
                    }
                    break;
            }
        }
    }

    IEnumerator destroing()
    {
        while (true)
        {
            if (characters.selectedcharecter != 1)
            {
                if (playergo.start)
                {
                    // Adds 1/30 per second, so an empty gauge refills in about 30 seconds, and
                    // only while playergo.start is set.
                    ab[characters.selectedcharecter - 1].GetComponent<Image>().fillAmount += 0.033333333333f;
                }
            }
            // Runs every second for any character, so a fire window lasts at most until this tick,
            // which drops ready, fireb and the one-bonus limit.
            ready = false;
            bonusspawned = false;
            if (ab[characters.selectedcharecter - 1].GetComponent<Image>().fillAmount > 1.9f)
            {
                ab2b = false;
            }
            fireb = false;
            yield return new WaitForSeconds(1);
        }
    }

    IEnumerator ab1met()
    {
        while (true)
        {
            // Waits 0.5 s, enables fall on both objects, then 0.1 s later arms destruction and the
            // laser sound; the loop body runs once.
            yield return new WaitForSeconds(.5f);
            ab1[0].GetComponent<fall>().enabled = true;
            ab1[1].GetComponent<fall>().enabled = true;
            yield return new WaitForSeconds(0.1f);
            fireb = true;
            sounds.lasersoundb = true;
            break;
        }
    }

    IEnumerator ab2met()
    {
        while (true)
        {
            // Spawns a pair of ab2 copies every 0.05 s, each shifted along x by eye1's x, with the
            // second 0.05 further. It stops once ab2b or ready is seen false.
            if (ab2b == true && ready)
            {
                newab2 = Instantiate(ab2[0]);
                newab2.transform.position += new Vector3(eye1.transform.position.x, 0, 0);

                newab3 = Instantiate(ab2[1]);
                newab3.transform.position += new Vector3(eye1.transform.position.x + 0.05f, 0, 0);

                sounds.lasersoundb = true;
            }
            else
            {
                yield break;
            }

            yield return new WaitForSeconds(0.05f);
        }
    }

    IEnumerator ab3met()
    {
        while (true)
        {
            yield return new WaitForSeconds(1.2f);
            fireb = true;
            break;
        }
    }

    public void stopshoot()
    {
        // Only resets the animator flag; fireb is left for destroing to clear.
        rightarm.SetBool("shoot", false);
    }
}
