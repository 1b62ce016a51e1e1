/*
 * Turns an enemy toward the PlaT object each frame and sets its Animator Shot flag from the shot
 * field of an En_Shot component in its children.
 */
using UnityEngine;

public class En_AF : MonoBehaviour
{
    Animator anim;
    public Component Check;
   public   bool done;
   public GameObject Player;



    void Start()
    {
        
        anim = GetComponent<Animator>();
        Check = GetComponentInChildren<En_Shot>();
        Player = GameObject.FindGameObjectWithTag("PlaT");
   

    }
    void Update()
    {
        Fallow();
        AnimC();
       
        
    }
    void Fallow() 
    {
        Quaternion rot = Quaternion.LookRotation(Player.GetComponent<Transform>().position - this.transform.position);
        // Keeping only z and w limits the turn to the Z axis.
        transform.rotation = new Quaternion(0, 0, rot.z, rot.w);

    }
   void AnimC() 
    {
        // Check is typed as Component, so the En_Shot is fetched again through it each frame.
        if (Check.GetComponent<En_Shot>().shot) 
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

}
