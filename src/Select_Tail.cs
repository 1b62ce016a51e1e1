/*
 * Restores the equipped tail at startup: reads four saved flags from PlayerPrefs into the Bought
 * components, shows each tail whose flag is 1 and hides Default whenever any flag is 1.
 */
using UnityEngine;

public class Select_Tail : MonoBehaviour
{
    public Bought B1;
    public Bought2 B2;
    public Bought3 B3;
    public Bought4 B4;

    public GameObject Default;
    public GameObject T1;
    public GameObject T2;
    public GameObject T3;
    public GameObject T4;
    
    // Start is called before the first frame update
    void Start()
    {
        // GetInt returns 0 for a missing key, so on a fresh save no tail is enabled here and
        // Default keeps its scene state. The checks are independent, so several set flags show
        // several tails.
        B1.Equipped_T1 = PlayerPrefs.GetInt("Tail_E1");
        B2.Equipped_T2 = PlayerPrefs.GetInt("Tail_E2");
        B3.Equipped_T3 = PlayerPrefs.GetInt("Tail_E3");
        B4.Equipped_T4 = PlayerPrefs.GetInt("Tail_E4");

        if (B1.Equipped_T1 == 1)
        {
            T1.SetActive(true);
            Default.SetActive(false);
        }
        
        if (B2.Equipped_T2 == 1)
        {
            T2.SetActive(true);
            Default.SetActive(false);
        }
        
        if (B3.Equipped_T3 == 1)
        {
            T3.SetActive(true);
            Default.SetActive(false);
        }
        
        if (B4.Equipped_T4 == 1)
        {
            T4.SetActive(true);
            Default.SetActive(false);
        }
        
    }

   
}
