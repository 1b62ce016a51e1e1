/*
 * Shows the best score and raises it in PlayerPrefs under Best whenever the current score that
 * Counter writes under ScoreC exceeds it.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestScore : MonoBehaviour
{
    // проверка какой щас бест
   public Counter ScoreC;

    public int BestCh;
    // сохр бест
    public int KeepBest;
    void Start()
    {
        KeepBest = PlayerPrefs.GetInt("Best");
    }

    void Update()
    {
        BestCh = PlayerPrefs.GetInt("ScoreC");
      
        // Example: Best 12 and ScoreC 15 store and show 15; an equal score writes nothing.
        if (BestCh >KeepBest) 
        {
            PlayerPrefs.SetInt("Best", BestCh);
            KeepBest = PlayerPrefs.GetInt("Best");
        }
        GetComponent<Text>().text = KeepBest.ToString();
    }
}
