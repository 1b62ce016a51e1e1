/*
 * An enemy turret that aims at Player every frame and fires one arrow every 2 seconds, starting
 * after a 0.5 second delay. The shot flag stays true for half a second so EnS2_AF can play the
 * shot animation.
 */
using UnityEngine;
using System.Collections;

public class En2S_Shot : MonoBehaviour {

	public AudioSource S_Arrow;
	public GameObject Arrow;
	private Collider2D Collider_Arrow;
	private GameObject Clone_Arrow;
	public GameObject Player;
	public bool shot;
	/// <summary>
	/// This starts false, so nothing fires until Delay sets it.
	/// </summary>
	private bool canShot;
	public bool Accelarator;
	public float Arrow_Speed = 2;
	// Use this for initialization
	void Start () {
		StartCoroutine (Delay (0.5f));
        S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();
    }
	
	// Update is called once per frame
	void Update () {
		Aim_Shot ();
	}

	void Aim_Shot()
	{
		// The direction is not normalized, so a Player 4 units away with Arrow_Speed 2 gets an
		// impulse of 8.
		Vector2 direction = Player.GetComponent<Transform> ().position - transform.position;
		float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.AngleAxis (angle, Vector3.forward);
		if (canShot == true) {
			shot = true;
			Clone_Arrow = Instantiate (Arrow, transform.position, Quaternion.AngleAxis (angle, Vector3.forward));
			Accelarator = true;
			// Can_Shoot clears canShot before it yields, so no second arrow spawns on the next
			// frame.
			StartCoroutine("Can_Shoot");
			StartCoroutine(Hold_on(0.5f));
		}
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
	IEnumerator Delay(float sec)
	{
		canShot = false;
		yield return new WaitForSeconds (sec);
		canShot = true;
	}
}
