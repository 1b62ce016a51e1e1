/*
 * Controls a head piece. It loads helmet ownership and selection from PlayerPrefs and shows at
 * most one helmet. It aims the head at the mouse while the relevant AF or S_AF allows it. It
 * knocks the head loose when it touches an object tagged "En_Ar". Helmet_Behe clears HelC to stop
 * the helmet choice from being reapplied.
 */
using UnityEngine;

public class HeadP_off : MonoBehaviour
{
    public AF af;

    public S_AF saf;

    public GameObject Player;

    public AudioSource S_DH;

    Rigidbody2D rb;
    
    public GameObject Helmet_1, Helmet_2, Helmet_3;

    public bool onspace;
    public bool HelC;
    public int ha, hb, hc, B1, B2, B3, Helm;
    public float speed = 30, Tor = -5;
    public bool fallow = true;
    // Start is called before the first frame update
    void Start()
    {
        HelC = true;

        ha = PlayerPrefs.GetInt("HA");
        hb = PlayerPrefs.GetInt("HB");
        hc = PlayerPrefs.GetInt("HC");

        B1 = PlayerPrefs.GetInt("BH1");
        B2 = PlayerPrefs.GetInt("BH2");
        B3 = PlayerPrefs.GetInt("BH3");

        Helm = PlayerPrefs.GetInt("HELM");

        Player = GameObject.FindGameObjectWithTag("PlayerT");

        rb = gameObject.GetComponent<Rigidbody2D>();

        S_DH = GameObject.FindGameObjectWithTag("S_DH").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        // Runs each frame: a helmet whose BH flag is 0 is hidden and its choice cleared, so
        // Helmet_S cannot pick it.
        if(B1 == 0){
            ha = 0;
            Helmet_1.SetActive(false);
        }
        if(B2 == 0){
            hb = 0;
            Helmet_2.SetActive(false);
        }
        if(B3 == 0){
            hc = 0;
            Helmet_3.SetActive(false);
        }
        if(HelC && Helm == 1){
            Helmet_S();
        }
        // onspace picks which follower's CanFallow gates aiming; once a hit clears fallow, aiming
        // stops in both cases.
        if(!onspace && fallow && af.CanFallow){
            Fallow();
        }
        if(onspace && fallow && saf.CanFallow){
            Fallow();
        }

    }

    void OnCollisionStay2D(Collision2D col){
        if(col.gameObject.tag == "En_Ar"){
            GetComponent<HingeJoint2D>().enabled = false;
            // The vertical velocity scales with frame time: speed 30 at 60 frames per second gives
            // about 0.5, so the push is mostly sideways, set by Tor.
            rb.velocity = new Vector2(Tor, speed * Time.deltaTime);
            rb.mass = 5;
            fallow = false;
        }
    }

    void Fallow(){
        Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
        // Both bounds are 1080, so x is always 1080 and the angle comes only from the vertical
        // offset: y = 1080 gives 45 degrees and y = 0 gives 0.
        direction.x = Mathf.Clamp(direction.y, 1080,  1080);
        float angleDeg = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angleDeg, Vector3.forward);
    }

    void Helmet_S(){
        // Priority is ha, then hb, then hc; the first one equal to 1 is shown and the other two
        // are hidden.
        if(ha == 1){
            Helmet_1.SetActive(true);
            Helmet_2.SetActive(false);
            Helmet_3.SetActive(false);
        }
        else if(hb == 1){
            Helmet_2.SetActive(true);
            Helmet_1.SetActive(false);
            Helmet_3.SetActive(false);
        }else if(hc == 1){
            Helmet_3.SetActive(true);
            Helmet_2.SetActive(false);
            Helmet_1.SetActive(false);
        }else if(ha == 0 && hb == 0 && hc == 0){
            Helmet_3.SetActive(false);
            Helmet_2.SetActive(false);
            Helmet_1.SetActive(false);
        }
    }
}
