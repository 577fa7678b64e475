/*
 * Public callbacks for a shooting arm: clear the "shoot" animator bool, play fire with a shot
 * sound, or show and play an explosion.
 */
using UnityEngine;

public class offshoot : MonoBehaviour
{
    public Animator rightarm;
    public ParticleSystem fire;
    public ParticleSystem boom;

    public void shootoff(){
        rightarm.SetBool("shoot", false);
    }

    public void shot(){
        fire.Play();
        sounds.shotsoundb=true;
        
    }

    public void boommet(){
        boom.gameObject.SetActive(true);
        sounds.boomsoundb = true;
        boom.Play();
    }
}
