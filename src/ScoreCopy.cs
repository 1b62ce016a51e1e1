/*
 * Each frame copies the text of the Score-tagged object's Text into this object's Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCopy : MonoBehaviour
{
    
    void Start()
    {
        
    }

   
    void Update()
    {
        gameObject.GetComponent<Text>().text = GameObject.FindGameObjectWithTag("Score").GetComponent<Text>().text;

    }
}
