/*
 * Button and trigger callbacks that turn aiming and shooting on and off. Each path that turns them
 * back on first checks that no jump or bend is in progress (Jumper, Bender and JumP). Shot sets
 * the request that S_Shooting fires on its next frame.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using UnityEngine.UI;

public class S_StopF2 : MonoBehaviour {
	public S_Redeye Red;
	public S_AF af;
	public S_Shooting Sh;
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
	public void Exit()
	{
		if (Red.Jumper == false && Red.Bender == false && JumP == false) {
			af.CanFallow = true;
			Sh.enabled = true;
		}
	}
	public void Shot()
	{
		af.CanFallow = true;
		if (Red.Jumper == false && Red.Bender == false && JumP == false) {
			// S_Shooting clears this request once the arrow actually fires.
			Sh.Accelarator = true;
		}
	}
	public void SAF()
	{
		af.CanFallow = true;
		if (Red.Jumper == false && Red.Bender == false && JumP == false) {
			Sh.enabled = true;
		}
	}
	/// <summary>
	/// Locks this object's own button for 0.5 seconds, then Wait unlocks it.
	/// </summary>
	public void SEnter()
	{
		gameObject.GetComponent<Button> ().interactable = false;
		StartCoroutine (Wait(0.5f));
	}
	/// <summary>
	/// JumP holds back Exit, Shot and SAF until ExitJ clears it.
	/// </summary>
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
		yield return new WaitForSeconds (sec);
		gameObject.GetComponent<Button> ().interactable = true;

	}
}
