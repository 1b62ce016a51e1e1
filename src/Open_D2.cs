using UnityEngine;

public class Open_D2 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Starts hidden. Update does not run while the object is inactive, so only an outside
		// Active call shows it again.
		gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		Active ();
	}

	public void Active(){

		gameObject.SetActive (true);
	}
}
