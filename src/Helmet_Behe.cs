/*
 * Lets a helmet leave the head when it enters an object tagged "Wall" or when the linked
 * RelaseTheBody reports death. The helmet becomes a dynamic solid body, is moved out under X's
 * parent and gets one upward push. The push is weaker when X is tagged "SpaceC", and only a wall
 * hit schedules the helmet's removal.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Helmet_Behe : MonoBehaviour
{
    public HeadP_off hp;
    public RelaseTheBody RB;
    Rigidbody2D rbh;
    Collider2D cl;
    public GameObject X;
    bool a, space;

    public bool Onhead;
    // Start is called before the first frame update
    void Start()
    {
        Onhead = true;
        a = true;
        rbh = gameObject.GetComponent<Rigidbody2D>();
        cl = gameObject.GetComponent<Collider2D>();
        // space is decided once here; retagging X later has no effect.
        if(X.gameObject.tag == "SpaceC"){
            space = true;
        }
        
    }

    // Update is called once per frame
    void Update()
    {
        // Runs every frame once dead. a clears when the first pop starts, so no more pops start.
        if(RB.dead){
            
            rbh.bodyType = RigidbodyType2D.Dynamic;
            cl.isTrigger = false;

            // Setting parent keeps the world position, so the helmet stays in place while leaving
            // the head's hierarchy.
            gameObject.transform.parent = X.transform.parent;
            Onhead = false;
            if(a){
                a = false;
                StartCoroutine(HelmetUpD(0.1f));
            }
        }
    }
    void OnTriggerEnter2D(Collider2D col){
        if(col.gameObject.tag == "Wall"){
            rbh.bodyType = RigidbodyType2D.Dynamic;
            cl.isTrigger = false;

            
            gameObject.transform.parent = X.transform.parent;
            // Stops HeadP_off from reapplying the helmet selection.
            hp.HelC = false;
            Onhead = false;
            // a is cleared only inside HelmetUp after its 0.1-second wait, so wall hits within
            // that window can each start a push.
            if(a){
                StartCoroutine(HelmetUp(0.1f));
            }
        }
    }

    IEnumerator HelmetUp(float sec){
        if(!space){
            rbh.AddForce(Vector2.up * 2000);
        }else if(space){
            rbh.AddForce(Vector2.up * 500);
            // With gravity off, the helmet keeps drifting after the push in space.
            rbh.gravityScale = 0;
        }
        yield return new WaitForSeconds (sec);
        a = false;
        rbh.mass = 1;
        // Only the wall path destroys the helmet, three seconds after the push.
        StartCoroutine(Dest(3f));
    }
    IEnumerator HelmetUpD(float sec){
        if(!space){
            rbh.AddForce(Vector2.up * 75);
        }else if(space){
            rbh.AddForce(Vector2.up * 25);
        }
        yield return new WaitForSeconds (sec);
        a = false;
        rbh.mass = 1;
    }

    IEnumerator Dest(float sec){
        yield return new WaitForSeconds(sec);
        Destroy(this.gameObject);
    }
}
