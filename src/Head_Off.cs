/*
 * Detaches a head when an arrow enters its trigger. It plays the kill sound, gives the body more
 * mass and a fixed velocity, turns off the collider after 0.15 seconds and pays 5 gold once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Head_Off : MonoBehaviour
{
    public AudioSource S_Kill;

    Rigidbody2D rb;

    Gold_C Gold;

    bool isheadoff;

    public float speed = 1, Tor = 1;

    bool boost = true;
    // Start is called before the first frame update
    void Start()
    {
        boost = true;
        rb = gameObject.GetComponent<Rigidbody2D>();
        S_Kill = GameObject.FindGameObjectWithTag("S_Kill").GetComponent<AudioSource>();
        Gold = GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>();
    }

    // Update is called once per frame
    void Update()
    {   
        // boost makes the reward one-time, even if several arrows hit.
        if(isheadoff && boost){
            Gold.AllGold += 5;
            Gold.Gold += 5;
            boost = false;
        }

        // Hides the sprite every frame, whatever the hit state.
        gameObject.GetComponent<SpriteRenderer>().enabled = false;
    }

    void OnTriggerEnter2D(Collider2D C){
        if(C.gameObject.tag == "Arrow"){

            S_Kill.Play();
            rb.mass = 5;

            isheadoff = true;
            // Arrows arriving within these 0.15 seconds still replay the sound and reset the
            // velocity.
            StartCoroutine(WaitEn(0.15f));
            rb.velocity = new Vector2(Tor, speed);

        }   
    }

    IEnumerator WaitEn(float wait){
        yield return new WaitForSeconds(wait);
        gameObject.GetComponent<Collider2D>().enabled = false;
    }
}
