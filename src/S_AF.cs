/*
 * Turns the player's aim toward the mouse while CanFallow is set and shows shot state through the
 * animator bool "Shot". Pressing Space turns this component off for 0.5 seconds. S_StopF and
 * S_StopF2 switch CanFallow on and off.
 */
using UnityEngine;
using System.Collections;

public class S_AF : MonoBehaviour
{
    Animator anim;
    public Component Check;
    public bool done;    
    public bool CanFallow;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        Check = GetComponentInChildren<S_Shooting>();
        CanFallow = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (CanFallow == true) {
            Fallow(); 
        }
        AnimC();
        if (Input.GetKeyDown(KeyCode.Space))
        {
            // Turning a MonoBehaviour off does not stop its coroutines, so Wait still runs and
            // turns it back on.
            gameObject.GetComponent<S_AF>().enabled = false;
            StartCoroutine(Wait(0.5f));
        }

    }
    void Fallow()
    {
		// Both points are in screen pixels: the mouse position, and this object's position mapped
		// through the main camera.
		Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
		float angle = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;


        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
    void AnimC()
    {
        // Copies S_Shooting.shot from the child into done and the animator on every frame.
        if (Check.GetComponent<S_Shooting>().shot == true)
        {
            done = true;
            anim.SetBool("Shot", true);
        }
        else
        {
            done = false;
            anim.SetBool("Shot", false);
        }
    }

    IEnumerator Wait(float sec)
    {
        yield return new WaitForSeconds(sec);
        gameObject.GetComponent<S_AF>().enabled = true;
    }



}
