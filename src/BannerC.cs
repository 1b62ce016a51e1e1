/*
 * Asks the persistent admobdemo object to show a banner once, on the first LateUpdate after Start.
 */
using UnityEngine;

public class BannerC : MonoBehaviour
{
    bool BannerIsLoad;
    public admobdemo Admob;
   
 
   
    void Start()
    {
        Admob =GameObject.FindGameObjectWithTag("Admob").GetComponent<admobdemo>();
        BannerIsLoad = true;
    }
    private void LateUpdate()
    {


        if (BannerIsLoad) 
        {
           Admob.LoadBanner();
            // Clearing the flag keeps LoadBanner from being called again every frame.
            BannerIsLoad = false;
        }
    }
}
