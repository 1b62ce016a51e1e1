using UnityEngine;

/// <summary>
/// Records that an arrow has reached this body piece.
/// </summary>
public class Body_Pieceses : MonoBehaviour
{
    public bool Arrow_Hit;
    void Start()
    {
        
    }


    void Update()
    {
        
    }
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Arrow") 
        {
            // Nothing here sets the flag back to false.
            Arrow_Hit = true;
        }
    }
}
