/*
 * Drives a stamina bar by scaling this object's x by CurrentS over MaxStamina. Stamina refills at
 * 0.2 per second up to a cap picked from the "A" to "D" prefs, rises fast while up is set, and
 * drains while Shot.shot is true. Low stamina clears Shot.Accelarator.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class S_Stamina : MonoBehaviour {



	public RelaseTheBody Body;
	public S_Shooting Shot;
	public int MaxStamina = 1;
	public float CurrentS = 1f;
	private Transform Bar;
    public bool up;
    public bool Stop;
    public float Ratio;
	public int a;
	public int b;
	public int c;
	public int d;

	void Start () {
        
		a = PlayerPrefs.GetInt ("A");
		b = PlayerPrefs.GetInt ("B");
		c = PlayerPrefs.GetInt ("C");
		d = PlayerPrefs.GetInt ("D");
		// Later checks win: with both "A" and "D" at 1, the start value is 2.82.
		if (a == 1) {
			CurrentS = 1.5f;
		}
		if (b == 1) {
			CurrentS = 2f;
		}
		if (c == 1) {
			CurrentS = 2.5f;
		}
		if (d == 1) {
			CurrentS = 2.82f;
		}
	}

	void Update () {

		if (up) {
			CurrentS += Time.deltaTime * 4;
			// A new Up coroutine starts on every frame that up holds; the first to finish clears
			// it about 0.5 s after up was set, adding roughly 2 in that time.
			StartCoroutine (Up (0.5f));
		}
		if (!Body.dead) {
			UpdateStaminaBar ();
		} else {
			gameObject.SetActive (false);
		}
	}
	void UpdateStaminaBar(){

		if (CurrentS <= 0) {

			CurrentS = 0;
		}

		// The scale uses Ratio from the previous call, since Ratio is recomputed on the next line.
		gameObject.GetComponent<Transform>().localScale = new Vector3(Ratio, 1f, 1f);
		Ratio = CurrentS / MaxStamina;

		if (a == 0 && b == 0 && c == 0 && d == 0) {
			if (Ratio < 1f) {
				CurrentS += 1 * Time.deltaTime / 5;
			}
			if (Ratio >= 1f) {
				CurrentS = 1f;
				up = false;
			}
		}

		if (a == 1) {
			if (Ratio < 1.5f) {
				CurrentS += 1 * Time.deltaTime / 5;
			}
			if (Ratio >= 1.5f) {
				CurrentS = 1.5f;
				up = false;
			}
		}

		if (b == 1) {
			if (Ratio < 2f) {
				CurrentS += 1 * Time.deltaTime / 5;
			}
			if (Ratio >= 2f) {
				CurrentS = 2f;
				up = false;
			}
		}

		if (c == 1) {
			if (Ratio < 2.5f) {
				CurrentS += 1 * Time.deltaTime / 5;
			}
			if (Ratio >= 2.5f) {
				CurrentS = 2.5f;
				up = false;
			}
		}

		if (d == 1) {
			if (Ratio < 2.82f) {
				CurrentS += 1 * Time.deltaTime / 5;
			}
			if (Ratio >= 2.82f) {
				CurrentS = 2.82f;
				up = false;
			}
		}


		if(Shot.shot && CurrentS > 0)
		{
			// The drain is 0.01 per frame, so it follows frame rate: 0.6 per second at 60 fps.
			CurrentS -= 0.01f;
		}
		if (CurrentS <= 0.2) {
			Shot.Accelarator = false;
		}
	}
	IEnumerator Up(float sec){
		yield return new WaitForSeconds (sec);
		up = false;
	}
}
