/*
 * Watches every object tagged "Enemy_1" each frame and, once one of them reports an arrow hit,
 * kills this enemy a single time. The pieces become dynamic visible bodies, the bow hides, a death
 * is counted and 10 gold is added on the following frame. Update passes the hit check on to the
 * death step, and the death step on to the payout, through the flags Active_D and Gold_B.
 */
using UnityEngine;

public class En1 : MonoBehaviour
{
    public GameObject Black_Death_1, Black_Death_2;
    public AudioSource S_Death;
    public GameObject[] EnPieces_1;

    GameObject Bow1;
    public GameObject OfShot, Score;

    Gold_C Gold;

    bool Active_D, Gold_B;

    public bool dead;

    // Start is called before the first frame update
    void Start()
    {
        EnPieces_1 = GameObject.FindGameObjectsWithTag("Enemy_1");

        Bow1 = GameObject.FindGameObjectWithTag("E1_Bow");

        S_Death = GameObject.FindGameObjectWithTag("S_Death").GetComponent<AudioSource>();

        Gold = GameObject.FindGameObjectWithTag("Amount").GetComponent<Gold_C>();

        Score = GameObject.FindGameObjectWithTag("Score");
    }

    void OnCollisionEnter2D(Collision2D col){
        if(col.gameObject.tag == "Arrow"){
            S_Death.Play();
        }
    }

    // Update is called once per frame
    void Update()
    {
        // This is checked before Dead sets Gold_B, so the reward lands one frame after the death;
        // it runs once because Dead runs once.
        if(Gold_B){
            Gold.AllGold += 10;
            Gold.Gold += 10;

            Gold_B = false;
        }
        // Dead sets dead, so after one kill the scan stops and Active_D cannot be set again.
        if(!dead){
            Ar_Check();
        }
        if(Active_D){
            Dead();
            Active_D = false;
        }
    }
    void Ar_Check(){
        // Any one piece with Arrow_Hit is enough; several hits in one frame just set the same
        // flags again.
        foreach(var piece in EnPieces_1){
            if(piece.gameObject.GetComponent<Body_Pieceses>().Arrow_Hit){
                OfShot.SetActive(false);
                Active_D = true;
                Black_Death_1.SetActive(true);
                Black_Death_2.SetActive(true);
            }
        }
    }

    void Dead(){
        dead = true;
        Gold_B = true;
        foreach(var piece in EnPieces_1){

            piece.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            piece.GetComponent<Collider2D>().isTrigger = false;
            piece.GetComponent<Collider2D>().enabled = true;
            piece.GetComponent<SpriteRenderer>().enabled = true;

        }

        Bow1.GetComponent<SpriteRenderer>().enabled = false;

        S_Death.Play();
        Score.GetComponent<Counter>().Death++;

    }
}
