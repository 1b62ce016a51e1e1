using UnityEngine;
using UnityEngine.SceneManagement;

public class S_Res : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // R reloads build index 3. timeScale is reset to 1 so a paused game resumes after the
        // reload.
        if (Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene(3);
            Time.timeScale = 1;
        }
    }
}
