/*
 * When a trigger tagged Arrow enters, sets the Rigidbody2D found in Start to mass 5; Update is
 * empty.
 */
using UnityEngine;

public class SP_Headoff : MonoBehaviour
{
    Rigidbody2D rb;   
    
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();
    }

  
    void Update()
    {
        
    }
    
    void OnTriggerEnter2D(Collider2D C)
    {
        if(C.gameObject.tag == "Arrow")
        {
            rb.mass = 5;
        }
    }
    
}
