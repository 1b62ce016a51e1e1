/*
 * Detects the player's death and turns the body into loose physics pieces. Update polls Check
 * until any piece tagged "Player" reports an "En_Ar" hit, then calls Dead every frame. Dead makes
 * the pieces and the arrow dynamic, hides the bow and play controls, stops HeadP_off following,
 * disables FallowH and opens Opd. A rewarded video is loaded in Start and shown once after death,
 * and 4 s after the hit the game is frozen through Time.timeScale.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RelaseTheBody : MonoBehaviour {

	public GameObject Pbg;
	public GameObject BT1; 
	public GameObject BT2;
	public GameObject Up;
	public GameObject Down;
	public GameObject TB;
	public GameObject Area;

	public GameObject[] BodyPieces;
	public GameObject OfShot;
    
    public GameObject MultiBows;
    public GameObject Fallow;
    public GameObject Head;
    public Animator anim;
	public bool dead;
	private bool act_D;
    public bool space;
    private admobdemo Admob;
    public Open_D Opd;
    public GameObject Pause;

    public int AdCounter;

    private bool ads;
    private bool adc;
    private GameObject Bow;
    private GameObject Ar;

    void Start () {

        Admob = GameObject.FindGameObjectWithTag("Admob").GetComponent<admobdemo>();
        BodyPieces = GameObject.FindGameObjectsWithTag("Player");
        Bow = GameObject.FindGameObjectWithTag("Player_Bow");
        Ar = GameObject.FindGameObjectWithTag("AP");
        adc = true;

        Admob.LoadRewardedVideo();
    }

	void Update () {

        // Dead sets ads after this check has run, so the video shows on the frame after the first
        // Dead call; clearing adc keeps it to one showing.
        if (ads && adc) {
            Admob.ShowVideo();
            adc = false;
        }

		if (dead) {
			Area.SetActive (false);
		} else {
			Area.SetActive (true);
		}
		// act_D never clears, so Dead runs every frame after the hit; only the first call starts
		// the Stopper (timeScale 0 after 4 s) and, in space, DestS.
		if (act_D) {
			Dead ();
		}else if(!act_D){
			Check();
		}

	}
	void Check(){
		// Every object tagged "Player" at Start must carry Player_Pieceses, and for Dead also a
		// Rigidbody2D, Collider2D and SpriteRenderer.
		foreach (GameObject o in BodyPieces) {
			if (o.gameObject.GetComponent<Player_Pieceses> ().Arrow_Hit) {
				OfShot.SetActive (false);
				anim.enabled = false;
				act_D = true;
				BT1.SetActive (true);
				BT2.SetActive (true);
				Pbg.SetActive (true);
			}
		}
	}
	void Dead(){

        // Taken before dead is set, so first is true only on the call that turns dead from false
        // to true.
        bool first = !dead;
        ads = true;
		dead = true;
        if (first) {
            StartCoroutine (Stopper (4f));
        }
        foreach (GameObject o in BodyPieces){
			o.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
			o.GetComponent<Collider2D> ().isTrigger = false;
			o.GetComponent<Collider2D> ().enabled = true;
			o.GetComponent<SpriteRenderer> ().enabled = true;
		    }

		Bow.GetComponent <SpriteRenderer>().enabled = false;
		Ar.GetComponent<SpriteRenderer> ().enabled = true;
		Ar.GetComponent<Collider2D> ().enabled = true;
		Ar.GetComponent<Rigidbody2D> ().bodyType = RigidbodyType2D.Dynamic;

		Head.GetComponent<HeadP_off> ().fallow = false;
        
		Opd.Active();

		Pause.SetActive (false);
		Up.SetActive (false);
		Down.SetActive (false);
		TB.SetActive (false);
		
		Fallow.GetComponent<FallowH> ().enabled = false;

		if (!space) {
            this.MultiBows.GetComponent<MultiBows>().MultiTaken = false;
        }

        if (space && first) {
           
                StartCoroutine(DestS(4f));     
        }

    }

    IEnumerator Stopper(float sec){
        yield return new WaitForSeconds(sec);
        Time.timeScale = 0;
    }
    IEnumerator DestS(float sec)
    {
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);
    }

    public void ShowVideo(){
        Admob.ShowRewardedVideo();
    }
}
