/*
 * Button handlers that switch AF following and the Shooting component on and off. SAF, Exit and
 * Shot re-enable things only when Redeye's Jumper and Bender are clear and this object's own JumP
 * flag is clear. Benderr, UnBenderr, EnterJ and ExitJ set and clear those flags. SEnter makes this
 * object's Button non-interactable for 0.5 seconds.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StopFallow2 : MonoBehaviour
{
    public Redeye Red;

    public AF af;

    public Shooting Sh;

    public bool JumP;

    public void Enter()
    {
        af.CanFallow = false;
        
        Sh.enabled = false;
        
    }

    public void Benderr()
    {
        Red.Bender = true;
    }

    public void UnBenderr()
    {
        Red.Bender = false;
    }

    public void SAF ()
    {
        if (!Red.Jumper && !Red.Bender && !JumP)
           
        {
            af.CanFallow = true;
        
            Sh.enabled = true;
        }
    }

    /// <summary>
    /// Unlike SAF, restores only Shooting and leaves CanFallow unchanged.
    /// </summary>
    public void Exit()
    {
        if (!Red.Jumper && !Red.Bender && !JumP)
        {
         
            Sh.enabled = true;
        }
    }

    /// <summary>
    /// CanFallow is set unconditionally; only Accelarator waits for the three flags to be clear.
    /// </summary>
    public void Shot()
    {
        af.CanFallow = true;
        
        if (!Red.Jumper && !Red.Bender && !JumP)
        {
            Sh.Accelarator = true;

        }
        
    }

    public void SEnter()
    {
        gameObject.GetComponent<Button>().interactable = false;
        
        StartCoroutine(Wait(0.5f));    
    }

    public void EnterJ()
    {
        JumP = true;

        af.CanFallow = false;
        
        Sh.enabled = false;
        
    }

    public void ExitJ()
    {
        JumP = false;
    }

    IEnumerator Wait(float sec)
    {
        yield return new WaitForSeconds(sec);
        
        gameObject.GetComponent<Button>().interactable = true;
    }

}
