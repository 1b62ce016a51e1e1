/*
 * Turns toward the player every frame and fires an arrow prefab at it every two seconds, after a
 * one-second start delay. Each arrow is pushed with a single impulse. The shot flag stays true for
 * half a second after each launch.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class En_Shot : MonoBehaviour
{
    public AudioSource S_Arrow;
    public GameObject Arrow;
    Collider2D Collider_Arrow;
    GameObject Clone_Arrow;
    public GameObject Player;

    public bool shot;
    private bool canShot = true;
    public bool Accelarator;
    public float Arrow_Speed;

    // Start is called before the first frame update
    void Start()
    {
        S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();

        StartCoroutine(Delay());
    }

    // Update is called once per frame
    void Update()
    {
        Aim_Shot();
    }
    void Aim_Shot(){
        Vector2 playerV = Player.GetComponent<Transform>().position;
        Vector2 ownV = transform.position;
        // The direction is not normalized, so the impulse grows with distance: a player 4 units to
        // the right with Arrow_Speed 3 gives an impulse of (12, 0).
        Vector2 direction = playerV - ownV;

 
        var angleDeg = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis (angleDeg, Vector3.forward);
        
        // Can_Shoot clears canShot at once, so only one arrow spawns per two-second window.
        if(canShot){
            shot = true;
            Clone_Arrow = Instantiate(Arrow, transform.position, Quaternion.AngleAxis(angleDeg, Vector3.forward));

            Accelarator = true;

            StartCoroutine("Can_Shoot");
            StartCoroutine(Hold_on(0.5f));
        }
        

        // Accelarator is set just above in the same call, so the impulse is applied to the clone
        // in its spawn frame.
        if(Accelarator){
            S_Arrow.Play();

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
    /// <summary>
    /// Start runs before the first Update, so the initial true value of canShot never fires before
    /// this one-second wait.
    /// </summary>
    IEnumerator Delay(){
        canShot = false;
        yield return new WaitForSeconds(1);
        canShot = true;
    }
}
