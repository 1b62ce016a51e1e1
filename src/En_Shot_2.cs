/*
 * Works like En_Shot, except that the direction runs from the player to this object, so it faces
 * and fires away from the player. It starts with canShot false and also waits one second before
 * the first shot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class En_Shot_2 : MonoBehaviour
{
    public AudioSource S_Arrow;
    public GameObject Arrow;
    Collider2D Collider_Arrow;
    GameObject Clone_Arrow;
    public GameObject Player;

    public bool shot;
    bool canShot = false;
    public bool Accelarator;
    public float Arrow_Speed;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(Delay());
        S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();
    }

    // Update is called once per frame
    void Update()
    {
        Aim_Shot();
    }
    void Aim_Shot(){
        Vector2 playerV = Player.GetComponent<Transform>().position;
        Vector2 ownV = transform.position;
        // The direction is reversed: with the player at (0,0) and this object at (2,0) it is
        // (2,0), and with Arrow_Speed 5 the impulse is (10,0), away from the player. Distance
        // scales the push.
        Vector2 direction = ownV - playerV;

 
        var angleDeg = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis (angleDeg, Vector3.forward);
        
        // The two-second Can_Shoot window and the half-second shot flag are both started here on
        // each launch.
        if(canShot){
            shot = true;
            Clone_Arrow = Instantiate(Arrow, transform.position, Quaternion.AngleAxis(angleDeg, Vector3.forward));

            Accelarator = true;

            StartCoroutine("Can_Shoot");
            StartCoroutine(Hold_on(0.5f));
        }
        

        if(Accelarator){
            S_Arrow.Play();

            // Clone_Arrow refers to the arrow spawned in this same call.
            Clone_Arrow.GetComponent<Rigidbody2D>().AddForce(direction * Arrow_Speed , ForceMode2D.Impulse);
            
            Accelarator = false;
        }
    }

    IEnumerator Can_Shoot(){
        canShot = false;
        yield return new WaitForSeconds(2);
        canShot = true;
    } 
    IEnumerator Hold_on(float sec){
        yield return new WaitForSeconds(sec);
        shot = false;
    }
    IEnumerator Delay(){
        canShot = false;
        yield return new WaitForSeconds(1);
        canShot = true;
    }
}
