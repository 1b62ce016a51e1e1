/*
 * Fires the player's arrow. The shot aims from fire toward refe, and it fires only when another
 * component sets Accelarator, the 0.5 second cooldown has passed and EStamina is false. Each shot
 * plays a sound and sets shot, which S_AF shows through the animator. The arrow gets one impulse
 * and is destroyed after 2 seconds. Pressing Space turns this component off for 0.5 seconds.
 */
using UnityEngine;
using System.Collections;

public class S_Shooting : MonoBehaviour
{
    public AudioSource S_Arrow;
    public GameObject Arrow;
    private Collider2D Collider_Arrow;
    private GameObject Clone_Arrow;
    public GameObject refe;
    public GameObject fire;
    public bool EStamina;
    public bool shot;
    public bool Accelarator;
    private bool canShot = true;
    public float Arrow_Speed = 2;
    // Use this for initialization
    void Start()
    {
		S_Arrow = GameObject.FindGameObjectWithTag("S_Arrow").GetComponent<AudioSource>();

    }

    // Update is called once per frame
    void Update()
    {
        Aim_Shot();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            gameObject.GetComponent<S_Shooting>().enabled = false;
            StartCoroutine(Wait(0.5f));
        }
    }

    void Aim_Shot()
    {
        // The impulse grows with the distance from fire to refe. A distance of 1.5 with
        // Arrow_Speed 2 gives an impulse of 3.
        Vector2 direction = refe.gameObject.GetComponent<Transform>().position - fire.gameObject.GetComponent<Transform>().position;
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);


        // Accelarator is cleared only when a shot fires. A request made during the cooldown stays
        // waiting and fires once canShot comes back, provided the component is on.
        if (Accelarator == true && canShot == true && EStamina != true)
        {
            shot = true;
            StartCoroutine("Can_Shoot");
            S_Arrow.Play();
            Clone_Arrow = Instantiate(Arrow, gameObject.transform.position, Quaternion.AngleAxis(angle, Vector3.forward));
            Clone_Arrow.GetComponent<Rigidbody2D>().AddForce(direction * Arrow_Speed, ForceMode2D.Impulse);
            Accelarator = false;
            Destroy(Clone_Arrow, 2);
        }
    }
    IEnumerator Can_Shoot()
    {
        // shot and canShot reset together after 0.5 seconds, so the shot animation lasts as long
        // as the cooldown.
        canShot = false;
        yield return new WaitForSeconds(0.5f);
        shot = false;
        canShot = true;
    }
    IEnumerator Wait(float sec)
    {
        yield return new WaitForSeconds(sec);
        gameObject.GetComponent<S_Shooting>().enabled = true;
    }


}
