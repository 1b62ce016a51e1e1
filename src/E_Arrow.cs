/*
 * Drives an enemy arrow's hits by the tag of what it enters. A helmet, wall or other arrow turns
 * it into a solid object tagged "Wall" that can no longer kill. A player part that it reaches
 * first gets pinned to it with a fixed joint. The sound sources are looked up by tag once, in
 * Start.
 */
using UnityEngine;

public class E_Arrow : MonoBehaviour
{
    Rigidbody2D rb;
    Collider2D Col;
    public AudioSource S_Ref, S_Acol, S_Kill, S_Player;

    public GameObject Player;
    public GameObject PartC_Blood;

    /// <summary>
    /// Latches true on the first blocking hit and is never cleared, so a later player contact only
    /// plays the player sound.
    /// </summary>
    bool dontkill;
    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
        Col = GetComponent<Collider2D>();

        Player = GameObject.FindGameObjectWithTag("PlayerT");

        S_Player = GameObject.FindGameObjectWithTag("S_Death").GetComponent<AudioSource>();
        S_Kill = GameObject.FindGameObjectWithTag("S_Kill").GetComponent<AudioSource>();
        S_Acol = GameObject.FindGameObjectWithTag("S_Arcol").GetComponent<AudioSource>();
        S_Ref = GameObject.FindGameObjectWithTag("S_Ref").GetComponent<AudioSource>();
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        // Retagging as "Wall" lets other scripts treat the arrow as scenery, and turning off
        // isTrigger makes it collide physically.
        if(col.gameObject.tag == "Helmet"){
            gameObject.tag = "Wall";
            Col.isTrigger = false;
            dontkill = true;
            S_Acol.Play();
        }

        
        if(col.gameObject.tag == "P_Wall"){
            gameObject.tag = "Wall";
            Col.isTrigger = false;
            dontkill = true;
            rb.velocity = Vector2.zero;
            S_Acol.Play();
            gameObject.GetComponent<FixedJoint2D>().enabled = false;
        }
        if(col.gameObject.tag == "L_Wall"){
            gameObject.tag = "Wall";
            Col.isTrigger = false;
            dontkill = true;
            rb.velocity = Vector2.zero;
            S_Ref.Play();
            gameObject.GetComponent<FixedJoint2D>().enabled = false;
            // Unlike the P_Wall branch, this one also removes the arrow half a second later.
            Destroy(gameObject, 0.5f);
        }
        if(col.gameObject.tag == "Arrow"){
            gameObject.tag = "Wall";
            Col.isTrigger = false;
            dontkill = true;
            S_Acol.Play();
        }

        if(col.gameObject.tag == "Player" && !dontkill){

            // Freeing the part's hinge detaches it from the body before the arrow's joint connects
            // to the part's Rigidbody2D, so the arrow carries the part with it.
            col.gameObject.GetComponent<HingeJoint2D>().enabled = false;

            PartC_Blood.SetActive(true);
            Col.isTrigger = false;

            S_Kill.Play();
            
            gameObject.GetComponent<FixedJoint2D>().enabled = true;
            gameObject.GetComponent<FixedJoint2D>().connectedBody = col.gameObject.GetComponent<Rigidbody2D>();

        }
        // This is separate from the kill check: it fires on any player contact while the body is
        // not yet dead, even after dontkill is set.
        if(col.gameObject.tag == "Player" && !Player.GetComponent<RelaseTheBody>().dead){
            S_Player.Play();
        }
    }
}
