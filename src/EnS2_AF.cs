/*
 * Turns toward the object tagged "PlaT" every frame and copies the child En2S_Shot's shot flag
 * into done and the animator bool "Shot".
 */
using UnityEngine;

public class EnS2_AF : MonoBehaviour {

	Animator anim;
	public Component Check;
	public bool done;
	public GameObject Player;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator> ();
		Check = GetComponentInChildren<En2S_Shot> ();
		Player = GameObject.FindGameObjectWithTag ("PlaT");
	}
	
	// Update is called once per frame
	void Update () {
		Fallow ();
		AnimC ();
	}
	void Fallow()
	{
		// Only the z and w parts of the look rotation are kept. The x and y parts are dropped.
		Quaternion rotation = Quaternion.LookRotation(Player.GetComponent<Transform> ().position - transform.position);
		transform.rotation = new Quaternion(0,0,rotation.z,rotation.w);
	}
	void AnimC()
	{
		// Check is stored as a Component, so the shooter is looked up again every frame.
		if (Check.GetComponent<En2S_Shot> ().shot == true) {
			done = true;
			anim.SetBool ("Shot", true);
		} else {
			done = false;
			anim.SetBool ("Shot", false);
		}
	}
}
