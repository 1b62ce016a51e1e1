/*
 * An enemy turret that turns toward Player every frame and fires an arrow whenever its cooldown
 * allows. It plays a sound and sets shot for half a second, and EnS_AF reads shot to drive its
 * animator.
 */
using UnityEngine;
using System.Collections;

public class En1S_Shot : MonoBehaviour {

	public AudioSource S_Arrow;
	public GameObject Arrow;
	private Collider2D Collider_Arrow;
	private GameObject Clone_Arrow;
	public GameObject Player;
	public bool shot;
	public bool Accelarator;
	private bool canShot = true;
	public float Arrow_Speed = 2;
	// Use this for initialization
	void Start () {
		// Blocks firing for the first 0.5 seconds after spawn.
		StartCoroutine ("Can_Shoot_S");
        S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();
	    
	}
	
	// Update is called once per frame
	void Update () {
		Aim_Shot ();
	}

	void Aim_Shot()
	{
		// The direction is not normalized, so the impulse grows with distance. With Player 3 units
		// away and Arrow_Speed 2, the impulse is 6.
		Vector2 direction = Player.GetComponent<Transform> ().position - transform.position;
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
			if (canShot == true) {
				shot = true;
				Clone_Arrow = Instantiate (Arrow, transform.position, Quaternion.AngleAxis (angle, Vector3.forward));
				Accelarator = true;
				// The coroutine runs up to its first yield at once, which clears canShot in this
				// same call. That gives one arrow per 2 seconds.
				StartCoroutine("Can_Shoot");
				StartCoroutine(Hold_on(0.5f));
			}
		// Accelarator is set and used within the same call, so each spawned arrow gets exactly one
		// impulse, and the arrow is destroyed after 2 seconds.
		if (Accelarator == true) {

			S_Arrow.Play ();
			Clone_Arrow.GetComponent<Rigidbody2D> ().AddForce (direction * Arrow_Speed, ForceMode2D.Impulse);
			Accelarator = false;
			Destroy (Clone_Arrow, 2);
		}

	}
	IEnumerator Can_Shoot()
	{
		canShot = false;
		yield return new WaitForSeconds (2);
		canShot = true;
	}
	IEnumerator Hold_on(float sec)
	{
		yield return new WaitForSeconds (sec);
		shot = false;

	}
    IEnumerator Can_Shoot_S()
    {
        canShot = false;
        yield return new WaitForSeconds(0.5f);
        canShot = true;
    }

}
