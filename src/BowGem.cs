/*
 * A pickup that grants multiple bows when an arrow hits it while the player is alive, and
 * otherwise removes itself after 3.5 s. Both paths set d on the Wall_C object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BowGem : MonoBehaviour
{
    public AudioSource S_Gem;
    public Wall_C wall_c;
    public MultiBows OF;
    public RelaseTheBody player;
    void Start()
    {
        S_Gem = GameObject.FindGameObjectWithTag("Gem").GetComponent<AudioSource>();
        OF = GameObject.FindGameObjectWithTag("BowGem").GetComponent<MultiBows>();
        wall_c = GameObject.FindGameObjectWithTag("D_Wall").GetComponent<Wall_C>();
                player = GameObject.FindGameObjectWithTag("PlayerT").GetComponent<RelaseTheBody>();
        // The timer stops when the pickup is destroyed by a hit, because destroying a GameObject
        // ends its coroutines.
        StartCoroutine(Wait(3.5f));
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Arrow" && player.dead ==false) 
        {
            // A hit after the player's death is ignored and leaves the pickup to its timer.
            OF.gameObject.GetComponent<MultiBows>().MultiTaken = true;
           S_Gem.Play();    
            wall_c.d = true;
           Destroy(gameObject);
        }
    }
    IEnumerator Wait(float sec)
    {

        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);
        // Destroy takes effect at the end of the frame, so this line still runs.
        wall_c.d = true;

    }
}
