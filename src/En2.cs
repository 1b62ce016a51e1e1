/*
 * Tracks the pieces tagged "Enemy_2" and the bow tagged "E2_Bow". After any piece reports an arrow
 * hit, it turns the pieces into loose, visible physics bodies, hides the bow, plays the death
 * sound, adds a death to the Counter and pays 10 gold. State moves between Update calls through
 * Active_D, dead and Gold_B.
 */
using UnityEngine;

public class En2 : MonoBehaviour
{
    public GameObject Black_Death_1, Black_Death_2;
    public AudioSource S_Death;
    public GameObject[] EnPieces_2;
    GameObject Bow2;
    public GameObject OfShot, Score;


    Gold_C Gold;

    bool Active_D, Gold_B;

    public bool dead, Gravity;

    // Start is called before the first frame update
    void Start()
    {
        EnPieces_2 = GameObject.FindGameObjectsWithTag("Enemy_2");
        Bow2 = GameObject.FindGameObjectWithTag("E2_Bow");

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
        if(!dead){
            Ar_Check();
        }
        if(Active_D){
            Dead();
            Active_D = false;
        }
        // This comes after Dead in Update, so the gold is paid in the same frame that Dead sets
        // Gold_B.
        if(Gold_B){
            Gold.AllGold += 10;
            Gold.Gold += 10;

            Gold_B = false;
        }
        
    }
    void Ar_Check(){
        foreach(var piece in EnPieces_2){
            if(piece.gameObject.GetComponent<Body_Pieceses>().Arrow_Hit){
                OfShot.SetActive(false);
                Active_D = true;
                Black_Death_1.SetActive(true);
                Black_Death_2.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Setting dead stops Ar_Check for good; Gold_B is consumed later in this same Update.
    /// </summary>
    void Dead(){
        dead = true;
        Gold_B = true;
        foreach(var piece in EnPieces_2){
            // Switching to Dynamic, with solid enabled colliders and visible sprites, lets the
            // pieces fall apart under physics.
            piece.GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Dynamic;
            piece.GetComponent<Collider2D>().isTrigger = false;
            piece.GetComponent<Collider2D>().enabled = true;
            piece.GetComponent<SpriteRenderer>().enabled = true;

        }

        Bow2.GetComponent<SpriteRenderer>().enabled = false;

        S_Death.Play();
        Score.GetComponent<Counter>().Death++;

    }
}
