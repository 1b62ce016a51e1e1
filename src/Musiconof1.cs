/*
 * Mirrors the "MusV" PlayerPrefs key every frame onto the Spect AudioSource and the AV1/AV2 pair:
 * MusicOff stores 1, which Update turns into volume 1 with AV1 shown, and MusicOn stores 0, which
 * mutes Spect and shows AV2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Musiconof1 : MonoBehaviour {
	public int Muss;
	public GameObject Spect;
	public GameObject AV1;
	public GameObject AV2;

	// Use this for initialization
	void Start () {
		Spect = GameObject.FindGameObjectWithTag ("Spect");
	}
	
	// Update is called once per frame
	void Update () {
		Muss = PlayerPrefs.GetInt ("MusV");
		if (Muss == 1) {
			Spect.gameObject.GetComponent<AudioSource>().volume = 1;
			this.AV1.gameObject.SetActive(true);
			this.AV2.gameObject.SetActive(false);
		}
		if (Muss == 0) {
			Spect.gameObject.GetComponent<AudioSource>().volume = 0;
			this.AV1.gameObject.SetActive(false);
			this.AV2.gameObject.SetActive(true);
		}
	}

	public void MusicOff(){
		Muss = 1;
		PlayerPrefs.SetInt ("MusV", Muss);
	}
	public void MusicOn(){
		Muss = 0;
		PlayerPrefs.SetInt ("MusV", Muss);
	}
}
