/*
 * Holds a touched flag that Touched sets and UnTouched clears.
 */
using UnityEngine;

public class NopeShot : MonoBehaviour {

	public bool touched;

	public void Touched(){
		touched = true;
	}
	public void UnTouched(){
		touched = false;
	}
}
