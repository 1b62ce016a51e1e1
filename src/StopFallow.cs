/*
 * EnterJ marks a jump, stops AF following and disables Shooting; Exit only clears the jump flag
 * and leaves both disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class StopFallow : MonoBehaviour
{
   
    public Redeye Red;

    public AF af;

    public Shooting Sh;

        
    public bool JumP;
    public void EnterJ()
    {
        JumP = true;

        af.CanFallow = false;
        
        Sh.enabled = false;
        
    }

    public void Exit()
    {
        JumP = false;
    }


}
