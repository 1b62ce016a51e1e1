/*
 * Turns on aiming in the AF component on af.
 */
using UnityEngine;

public class aimcon2: MonoBehaviour {

    public GameObject af;
    void Start () {
        
    }
	
	
	void Update () {
		
	}
    public void AimOn()
    {
        // Unlike AimCon.AimOn, this sets aimcon without checking a red state.
        af.gameObject.GetComponent<AF>().aimcon= true;
    }
}
