/*
 * Enter stops aiming and shooting. Exit turns shooting back on only if S_Redeye is not mid-jump,
 * and it leaves CanFallow off.
 */
using UnityEngine;

public class S_StopF : MonoBehaviour {
	public S_Redeye Red;
	public S_AF Af;
	public S_Shooting Sh;

	public void Enter()
	{
		Af.CanFallow = false;
		Sh.enabled = false;
	}
	public void Exit()
	{
		if (Red.Jumper == false) {
			Sh.enabled = true;
		}
	}
}
