/*
 * Shows the death count and writes it to PlayerPrefs under ScoreC each frame for BestScore to
 * read.
 */
using UnityEngine;
using UnityEngine.UI;
public class Counter : MonoBehaviour
{
    public int Death;

    void Start()
    {

    }

    void Update()
    {
        PlayerPrefs.SetInt("ScoreC", Death);
        GetComponent<Text>().text = Death.ToString();
    }
}
