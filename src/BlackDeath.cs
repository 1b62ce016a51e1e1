using UnityEngine;

/// <summary>
/// Shows two death effect objects when an arrow enters this trigger.
/// </summary>
public class BlackDeath : MonoBehaviour
{
    public GameObject Black_Death_1;
    public GameObject Black_Death_2;
    void Start()
    {
        
    }


    void Update()
    {
        
    }
   private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Arrow") 
        {
            Black_Death_1.SetActive (true);
            Black_Death_2.SetActive(true);
        }
    }
}
