using UnityEngine;

/// <summary>
/// Lets other components switch the aiming flags of the AF component on af and keep their own state
/// flags cs and tb.
/// </summary>
public class AimCon : MonoBehaviour
{
    // checker red eye
   public Redeye Re;
    public GameObject af;
   public bool tb;
    // Checking Slow Mo State 
    public bool cs;
    void Start()
    {
        tb = true;
    }

    void Update()
    {
        
    }
   public void AimOff()
    {
        af.gameObject.GetComponent<AF>().aimcon = false;
        cs = true;
    }
   public void AimOn()
    {
        // Aiming comes back only if Re reports red; cs is cleared either way.
        if (Re.red == true) 
        {
            af.gameObject.GetComponent<AF>().aimcon = true;
        }
        cs = false;
    }
   public void TBR()
    {
        tb = false; 
    }
    public void UNTBR()
    {
        tb = true;
    }
    public void JTOFF()
    {
        // Stops AF from turning toward the mouse without touching aimcon, so its animation keeps
        // running.
        af.gameObject.GetComponent<AF>().CanFallow = false;
      
    }
    public void JTON()
    {
        af.gameObject.GetComponent<AF>().CanFallow = true;

    }

    

}
