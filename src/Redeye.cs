/*
 * Runs the player's jump and bend moves, started by the Space and W keys or by the public Jumped
 * and Bended calls. Each move sets an Animator bool for a fixed time through a coroutine and
 * clears t_jump or t_bend so that Update stops reading its key meanwhile. When the move ends, the
 * coroutine re-enables the JumpB and BendB buttons. A button jump also runs Jum, which for 0.5 s
 * disables the sh and af components and ButtS and raises Jumper.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Redeye : MonoBehaviour {

	public GameObject JumpB;
	public GameObject BendB;
	public GameObject ButtS;
	public Shooting sh;
	public AF af;
	public GameObject Head;
	public Animator anim;
	private Rigidbody2D Rigidbody;
	public bool red;
    public bool Jumper;
    public bool Bender;

	private bool t_jump = true;
	private bool t_bend = true;

	void Start () {
		anim.GetComponent<Animator>();
	}

	void Update () {

		if (t_jump) {
			Jump ();
		}
		if (t_bend) {
			Bend ();
		}
	}


	void Jump(){
		if (Input.GetKeyDown (KeyCode.Space)) {
			StartCoroutine (Waiter (0.9f));
		}
	}

	public void Jumped(){
		StartCoroutine (Waiter (0.9f));
		StartCoroutine (Jum (0.5f));
	}

	/// <summary>
	/// For the 0.9 s, red is false and the head's HeadP_off stops following; both come back
	/// together with the Jump bool.
	/// </summary>
	IEnumerator Waiter(float sec){

		Head.GetComponent<HeadP_off> ().fallow = false;

		t_jump = false;

		anim.SetBool ("Jump", true);
		red = false; 
		yield return new WaitForSeconds (sec);

		red = true;

		anim.SetBool ("Jump", false);
		t_jump = true;

		Head.GetComponent<HeadP_off> ().fallow = true;

		JumpB.GetComponent<Button> ().interactable = true;
		BendB.GetComponent<Button> ().interactable = true;
	}


//BEND START

	void Bend(){
		if (Input.GetKeyDown (KeyCode.W)) {
			StartCoroutine (Waiter2 (0.75f));
		}
	}

	public void Bended(){
		StartCoroutine (Waiter2 (0.75f));
	}

	IEnumerator Waiter2(float sec){
		t_bend = false;
		anim.SetBool ("Bend", true);
		yield return new WaitForSeconds (sec);
		anim.SetBool ("Bend", false);
		t_bend = true;

		BendB.GetComponent<Button> ().interactable = true;
		JumpB.GetComponent<Button> ().interactable = true;
	}

	IEnumerator Jum(float sec){

		ButtS.GetComponent<Button> ().interactable = false;
		Jumper = true;
		sh.enabled = false;
		af.enabled = false;
		yield return new WaitForSeconds (sec);
		af.enabled = true;
		sh.enabled = true;
		Jumper = false;
		ButtS.GetComponent<Button> ().interactable = true;
	}

}
