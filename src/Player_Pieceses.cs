using UnityEngine;

public class Player_Pieceses : MonoBehaviour {
	public bool Arrow_Hit;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Latches Arrow_Hit on any trigger tagged "En_Ar"; nothing here resets it.
	/// </summary>
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "En_Ar") {
			Arrow_Hit = true;
		}
		
	}
}
