/*
 * Drives the head piece: each frame it shows one helmet chosen from the Helmets flags and, while
 * fallow and af.CanFallow hold, turns the head toward the pointer. Touching an enemy arrow frees
 * the head from its hinge and knocks it away.
 */
using UnityEngine;

public class S_HeadPoff : MonoBehaviour {

	public AF af;

	private Rigidbody2D rb;

	public Helmets helmet;
	public GameObject Player;

	public GameObject Helmet_1;
	public GameObject Helmet_2;
	public GameObject Helmet_3;

	public float speed = 30f;
	public float Tor = -5;
	public bool fallow = true;

    public AudioSource S_DH;

    void Start () {
		Player = GameObject.FindGameObjectWithTag ("PlayerT");
		rb = gameObject.GetComponent<Rigidbody2D> ();
        S_DH = GameObject.FindGameObjectWithTag("S_DH").GetComponent<AudioSource>();
    }
	void Update () {

		Helmet_S ();

		if (fallow && af.CanFallow) {
			Fallow ();
		}
	}


	void OnCollisionStay2D (Collision2D col){
		if (col.gameObject.tag == "En_Ar") {
			GetComponent<HingeJoint2D>().enabled = false;
			rb.velocity = new Vector2 (Tor, speed * Time.deltaTime);
			rb.mass = 5;
			fallow = false;
		}
	}

	private void Fallow(){
		Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint (transform.position);
		// Min and max are both 1080, so x is always 1080 and only the vertical offset sets the
		// angle: y = 1080 gives 45 degrees.
		direction.x = Mathf.Clamp(direction.y, 1080, 1080);
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);

	}	

	void Helmet_S(){

		// ha wins over hb and hb over hc; if none is 1, the helmets keep their last state.
		if (helmet.ha == 1) {
			Helmet_1.SetActive (true);
			Helmet_2.SetActive (false);
			Helmet_3.SetActive (false);
		} else if (helmet.hb == 1) {
			Helmet_2.SetActive (true);
			Helmet_1.SetActive (false);
			Helmet_3.SetActive (false);
		} else if (helmet.hc == 1) {
			Helmet_3.SetActive (true);
			Helmet_2.SetActive (false);
			Helmet_1.SetActive (false);
		}
	}
}
