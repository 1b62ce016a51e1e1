/*
 * Points this bow at the PlaT object while its Rigidbody2D is kinematic.
 */
using UnityEngine;

public class BowF : MonoBehaviour
{
    public GameObject Player;

    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("PlaT");
    }
    

    void Update()
    {
        // Once the body switches to dynamic, the bow stops turning.
        if (gameObject.GetComponent<Rigidbody2D>().bodyType == RigidbodyType2D.Kinematic) 
        {
            Fallow();
        }
        
    }


    void Fallow() 
        {
        Quaternion rot = Quaternion.LookRotation(Player.GetComponent<Transform>().position - this.transform.position);
        // Only the z and w parts of the look rotation are kept, so the bow turns about the Z axis
        // alone.
        transform.rotation = new Quaternion(0, 0,rot.z ,rot.w);

    }
}
