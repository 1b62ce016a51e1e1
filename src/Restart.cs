/*
 * Pressing R loads the scene at build index 1 and resets the time scale to 1.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
public class Restart : MonoBehaviour
{
    
    void Start()
    {
        
    }

 
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.R)) 
        {
            SceneManager.LoadScene(1);
            Time.timeScale = 1 ;
        }
    }
}
