/*
 * Turns every ModShot in MBows on while MultiTaken is set and off otherwise, and Update reapplies
 * this each frame. The first frame that sees MultiTaken starts one 4.5-second StopMulti timer,
 * which clears MultiTaken and stopping when it ends. Start clears the flag and switches all bows
 * off first.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MultiBows : MonoBehaviour
{
    public GameObject[] MBows;
    public bool MultiTaken;
    bool stopping;
    void Start()
    {
        MultiTaken = false;
        CloseCMultiBows();
    }


    void Update()
    {
        OpenMultiBows();
    }

    public void CloseCMultiBows ()
    {
        foreach (GameObject Bo in MBows)
        {
            Bo.gameObject.GetComponent<ModShot>().enabled = false;
        }
    }
    public void OpenMultiBows ()
    {
        if (MultiTaken)
        {
            foreach (GameObject Bo in MBows)
            {
                Bo.gameObject.GetComponent<ModShot>().enabled = true;
            }
            // One timer a pickup, not one a frame.
            if (!stopping)
            {
                stopping = true;
                // Setting MultiTaken again during those 4.5 seconds does not extend the timer,
                // because stopping stays true until it ends.
                StartCoroutine(StopMulti (4.5f));
            }
        }

        else
        {
           
            foreach (GameObject Bo in MBows)
            {
                Bo.gameObject.GetComponent<ModShot>().enabled = false;
            }


        }


    }
    IEnumerator StopMulti (float sec )
    {
        yield return new WaitForSeconds(sec);
        MultiTaken = false;
        stopping = false;
    }
}
