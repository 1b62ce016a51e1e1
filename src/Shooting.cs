/*
 * Reads swipe gestures and plays the arrow sound. Touches, or the left mouse button mapped to
 * finger id 10 when no touch is down, go through HandleTouch, which stores the start point on
 * Began and the end point and Direction on Ended. When the TouchB component reports Shot, Aim_Shot
 * plays the sound once per set Accelarator unless ModShot is stopped. Space turns this component
 * off for 0.3 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shooting : MonoBehaviour {

	public bool shot;
	public bool Accelarator;
    public AudioSource S_Arrow;

    public float Arrow_Speed;
	private Vector2 StartP;
	private Vector2 EndP;
	private Vector2 Direction;

	public bool canShot = true; 

	public GameObject TouchB;
	public GameObject refe;
	public GameObject fire;
	public GameObject mod;
    public float slope1;
    public float slope2;
    public float sb;
    private Vector2 rel;

    void Start(){
        
        S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();
    }

	void Update () {

		foreach (Touch t in Input.touches) 
		{
			HandleTouch (t.fingerId, Camera.main.ScreenToWorldPoint (t.position), t.phase);
		}
		if(Input.touchCount == 0)
		{   
			if (Input.GetMouseButtonDown(0))
			{
				// On the press frame both this and the next check are true, so Began and a no-op
				// Moved run together.
				HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Began);
			}
			if (Input.GetMouseButton(0))
			{
				HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Moved);
			}
			if (Input.GetMouseButtonUp(0))
			{
				HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Ended);
			}
		}

		if (TouchB.GetComponent<TouchB> ().Shot) {
			Aim_Shot ();
		}
		if (Input.GetKeyDown (KeyCode.Space)) {
			// Coroutines keep running on a disabled component, so Wait can switch it back on; the
			// rest of this Update still runs.
			gameObject.GetComponent<Shooting> ().enabled = false;
			StartCoroutine (Wait (0.3f));
		}

        slope1 = EndP.x;
        slope2 = StartP.x;
        // sb is the horizontal length of the last finished swipe in world units: StartP.x -2 and
        // EndP.x 3 give 5.
        sb = slope1 - slope2;
    }

	private void Aim_Shot(){
		if (Accelarator && !mod.gameObject.GetComponent<ModShot>().stop) {
            S_Arrow.Play();
            Accelarator = false;
		}            
	}

	IEnumerator Can_Shoot() {
		canShot = false;
		yield return new WaitForSeconds(0.5f);
		shot = false;
		canShot = true;
	}
	IEnumerator Wait(float sec){
		yield return new WaitForSeconds (sec);
		gameObject.GetComponent<Shooting> ().enabled = true;
	}
		
	private void HandleTouch(int touchFingerId, Vector3 touchPosition, TouchPhase touchPhase) {
		switch (touchPhase) {
		case TouchPhase.Began:
			StartP = touchPosition;
			break;
		case TouchPhase.Moved:
			break;
		case TouchPhase.Ended:
			EndP = touchPosition;
			Direction = EndP - StartP;
			break;
		}
	}
}
