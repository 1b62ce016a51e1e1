/*
 * A pickup that finds its sound, the player, the spawner wall and the stamina handle by tag in
 * Start, then removes itself either when an Arrow hits it or after 3.5 seconds. Both paths raise
 * wall_c.c, which Wall_C's Update turns into one more delayed potion spawn. Only the arrow hit
 * plays the sound and sets stamina.up.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SS_Potion : MonoBehaviour
{
    public AudioSource S_Gem;

    public Wall_C wall_c;

    public S_Stamina stamina;

    public RelaseTheBody player;
    // Start is called before the first frame update
    void Start()
    {
        S_Gem = GameObject.FindGameObjectWithTag("Gem").GetComponent<AudioSource>();
        
        player = GameObject.FindGameObjectWithTag("PlayerT").GetComponent<RelaseTheBody>();
        
        wall_c = GameObject.FindGameObjectWithTag("D_Wall").GetComponent<Wall_C>();
        
        // stamina is looked up only while the player is alive, and the trigger repeats the
        // !player.dead check before using it.
        if (!player.dead)
        {
            stamina = GameObject.FindGameObjectWithTag("Handle").GetComponent<S_Stamina>();
        }
        
        StartCoroutine(Wait(3.5f));

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Arrow" && !player.dead)
        {
            S_Gem.Play();

            stamina.up = true;
            
            wall_c.c = true;

            Destroy(gameObject);
        }
    }
    
    /// <summary>
    /// Destroying the potion on an arrow hit also stops this coroutine, so c is raised once per
    /// potion.
    /// </summary>
    IEnumerator Wait(float sec)
    {
        yield return new WaitForSeconds(sec);
            
        wall_c.c = true;
        
        Destroy(gameObject);
    }
}
