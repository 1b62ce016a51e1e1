/*
 * Keeps game audio in step with PlayerPrefs switches. ClickedOn and ClickedOff write the "Mute",
 * "First" and "an" keys, and Update reads "Mute" and "First" back every frame, so the stored
 * values decide the state rather than the fields. "Mute" holds 1 for sound on and 0 for silence.
 * Update copies it as volume 1 or 0 to the AudioSource under MainCamera and to the eight tagged
 * objects found in Start, while "First" picks which of VM1 and VM2 is shown.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Audio;

public class MusicOnOf : MonoBehaviour {

	public GameObject MainCamera;
    public int Muted;
	public int Sound = 1;
	public int a;

	public GameObject VM1;
	public GameObject VM2;

    public GameObject s1;
    public GameObject s2;
    public GameObject s3;
    public GameObject s4;
    public GameObject s5;
    public GameObject s6;
    public GameObject s7;
    public GameObject s8;

    void Start()
    {
		// GetInt returns 0 for a missing key, so on a device where neither button has ever been
		// pressed, a is 0.
		a = PlayerPrefs.GetInt ("an");

		// Unless Muted is already 1 or ClickedOn or ClickedOff has stored "an" as 1, every start
		// writes sound on to both prefs.
		if (Muted != 1 && a != 1) {
			Sound = 1;
			PlayerPrefs.SetInt ("Mute", Sound);
			Muted = 0;
			PlayerPrefs.SetInt ("First", Muted);
		}


        // Each tag must match an object with an AudioSource when Start runs, because Update sets
        // volume on all eight without checking for null.
        s1 = GameObject.FindGameObjectWithTag("S_Arrow");
        s2 = GameObject.FindGameObjectWithTag("S_Kill");
        s3 = GameObject.FindGameObjectWithTag("S_Death");
        s4 = GameObject.FindGameObjectWithTag("S_Arcol");
        s5 = GameObject.FindGameObjectWithTag("S_LR");
        s6 = GameObject.FindGameObjectWithTag("Gem");
        s7 = GameObject.FindGameObjectWithTag("Spect");
        s8 = GameObject.FindGameObjectWithTag("S_Ref");
    }

	public void ClickedOn(){

		Sound = 0;
		PlayerPrefs.SetInt ("Mute", Sound);
		Muted = 1;
		PlayerPrefs.SetInt ("First", Muted);

		// Both buttons set "an" to 1, so after any press the defaults in Start stop overwriting
		// the choice on later starts.
		a = 1;
		PlayerPrefs.SetInt("an",a);
	}

	public void ClickedOff(){

		Sound = 1;
		PlayerPrefs.SetInt ("Mute", Sound);
        Muted = 0;
        PlayerPrefs.SetInt("First", Muted);

        a = 1;
		PlayerPrefs.SetInt("an",a);
    }
	
	void Update () {

		Sound = PlayerPrefs.GetInt("Mute");
        Muted = PlayerPrefs.GetInt("First");
        

		// A stored value other than 0 or 1 matches neither branch and leaves the volumes as they
		// were.
		if (Sound == 0)
        {
            MainCamera.GetComponentInChildren<AudioSource>().volume = 0;

            s1.GetComponent<AudioSource>().volume = 0;
            s2.GetComponent<AudioSource>().volume = 0;
            s3.GetComponent<AudioSource>().volume = 0;
            s4.GetComponent<AudioSource>().volume = 0;
            s5.GetComponent<AudioSource>().volume = 0;
            s6.GetComponent<AudioSource>().volume = 0;
            s7.GetComponent<AudioSource>().volume = 0;
            s8.GetComponent<AudioSource>().volume = 0;
        }

		if (Sound == 1)
        {
            MainCamera.GetComponentInChildren<AudioSource>().volume = 1;

            s1.GetComponent<AudioSource>().volume = 1;
            s2.GetComponent<AudioSource>().volume = 1;
            s3.GetComponent<AudioSource>().volume = 1;
            s4.GetComponent<AudioSource>().volume = 1;
            s5.GetComponent<AudioSource>().volume = 1;
            s6.GetComponent<AudioSource>().volume = 1;
            s7.GetComponent<AudioSource>().volume = 1;
            s8.GetComponent<AudioSource>().volume = 1;
        }


		if (Muted == 1)
        {  

			this.VM1.gameObject.SetActive(false);
			this.VM2.gameObject.SetActive(true);
        }

		if (Muted == 0)
        {

			this.VM1.gameObject.SetActive(true);
			this.VM2.gameObject.SetActive(false);
        }
    }
}
