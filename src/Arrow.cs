/*
 * Makes a fired arrow react to what its trigger touches, chosen by the other object's tag. An
 * enemy hit plays blood and a kill sound and pins the arrow to the enemy. A wall or a CC or CC2
 * object plays an impact sound and sets the joint's body. An enemy arrow only stops the arrow, and
 * a Back object destroys it.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Arrow : MonoBehaviour
{
    public AudioSource S_Acol;
    public AudioSource S_Kill;

    public GameObject PartC_Blood;
    private Collider2D Col;

    public bool hit;

    void Start()
    {
        Col = GetComponent<Collider2D>();
        // Objects tagged S_Kill and S_Arcol must exist when Start runs, or these lookups throw.
        S_Kill = GameObject.FindGameObjectWithTag("S_Kill").GetComponent<AudioSource>();
        S_Acol = GameObject.FindGameObjectWithTag("S_Arcol").GetComponent<AudioSource>();
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Enemy_1" || col.gameObject.tag == "Enemy_2") 
        {
            PartC_Blood.SetActive(true);
            // Turning the trigger off makes the arrow solid, so later contacts arrive as
            // collisions rather than trigger events.
            Col.isTrigger = false;
            S_Kill.Play();
            
            gameObject.GetComponent<FixedJoint2D>().enabled = true;
            gameObject.GetComponent<FixedJoint2D>().connectedBody = col.gameObject.GetComponent<Rigidbody2D>();
            // Disabling the enemy's hinge frees that body part once the arrow is joined to it.
            col.gameObject.GetComponent<HingeJoint2D>().enabled = false;
        }
        if (col.gameObject.tag == "Wall" || col.gameObject.tag == "CC" || col.gameObject.tag == "CC2") 
        {

            S_Acol.Play();
            Col.isTrigger = false;
            // Only connectedBody is set here; the joint is enabled only in the enemy branch.
            gameObject.GetComponent<FixedJoint2D>().connectedBody = col.gameObject.GetComponent<Rigidbody2D>();
        }
      
        if (col.gameObject.tag == "En_Ar" || col.gameObject.tag == "En_Ar_2")
        {
            Col.isTrigger = false;
            S_Acol.Play();

        }

        if (col.gameObject.tag == "Back") 
        {
            Destroy(gameObject);
        }
    }


}
