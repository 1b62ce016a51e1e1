/*
 * A pickup that lasts 3.5 s. An arrow hitting it while the player is alive plays the gem sound,
 * sets stamina.up and wall_c.c, and destroys it; otherwise Wait sets wall_c.c and destroys it at
 * timeout.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_Potion : MonoBehaviour {

	public AudioSource S_Gem;

	public Wall_C wall_c;
	public Stamina stamina;
	public RelaseTheBody player;
	void Start () {
		S_Gem = GameObject.FindGameObjectWithTag ("Gem").GetComponent<AudioSource> ();
		player = GameObject.FindGameObjectWithTag ("PlayerT").GetComponent<RelaseTheBody> ();
		wall_c = GameObject.FindGameObjectWithTag ("D_Wall").GetComponent<Wall_C> ();
		if (!player.dead) {
			stamina = GameObject.FindGameObjectWithTag ("Handle").GetComponent <Stamina> ();
		}
		StartCoroutine (Wait (3.5f));
	}

	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Arrow" && !player.dead) {
			S_Gem.Play ();
			stamina.up = true;
			wall_c.c = true;
			Destroy (gameObject);
		}
	}
	IEnumerator Wait(float sec){
		yield return new WaitForSeconds (sec);
		// Destroying the object stops this coroutine, so after an arrow hit wall_c.c is not set a
		// second time.
		wall_c.c = true;
		Destroy (gameObject);
	}
}
