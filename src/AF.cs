/*
 * Turns this object about the Z axis toward the mouse pointer and sets the Animator's Shot flag
 * from a ModShot component on mod. Turning needs aimcon and CanFallow true and dont false;
 * animation needs only aimcon. Other components flip these flags, and pressing Space drops aimcon
 * for half a second until the Wait coroutine restores it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class AF : MonoBehaviour
{
     Animator anim;
  public   Component Check;
    public bool done;
    public bool CanFallow;
    public GameObject mod;
    public bool aimcon = true;
    public bool dont;
    public bool st;
    void Start()
    {
        dont = false;
        aimcon = true;
        anim = GetComponent<Animator>();
        Check = GetComponentInChildren<Shooting>();
        CanFallow = true;
    }

    void Update()
    {
     // Clears Shot whenever stop is set, even while aimcon is false and AnimC is skipped.
     if(mod.gameObject.GetComponent<ModShot>().stop == true) 
        {
            anim.SetBool("Shot", false);
        }
       
        if (aimcon == true && CanFallow == true && dont == false) 
        { 
        Fallow();
        }
    
        if (aimcon == true) 
        {
            AnimC();
        }
      
      if (Input.GetKeyDown(KeyCode.Space)) 
        {
            aimcon = false;
            // Each press starts its own timer, so two presses 0.3 s apart restore aimcon 0.5 s
            // after the first press.
            StartCoroutine(Wait(0.5f));

        }
    }
    void Fallow()
    {
        


        // The aim vector runs from this object's screen position to the mouse: with the pointer
        // straight above, direction is (0, d), Atan2 gives 90 degrees and the object points up.
        Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
                float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

      }
    void AnimC() 
    {
       
        // done mirrors the Shot flag: it is true while stop is not set and false once it is.
        if (mod.gameObject.GetComponent<ModShot>().stop != true) 
        {
            done = true;
            anim.SetBool("Shot", true);
        }
      
        if (mod.gameObject.GetComponent<ModShot>().stop == true)
        {
            done = false;
            anim.SetBool("Shot", false);
        }




    }
    IEnumerator Wait(float sec)
    {

        yield return new WaitForSeconds(sec);
        aimcon = true;
        gameObject.GetComponent<AF>().enabled = true;
        
    }
   public void Dts()
    {
        dont = true;
    }
   public void UnDts()
    {
        dont = false; 
    }

  

}
