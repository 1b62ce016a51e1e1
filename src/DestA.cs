/*
 * Destroys any Arrow- or Wall-tagged object that enters this trigger.
 */
using UnityEngine;

public class DestA : MonoBehaviour
{
    

    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Arrow" || col.gameObject.tag == "Wall") 
        {
            Destroy(col.gameObject);
        }

    }
}
