/*
 * Loads AllGold from PlayerPrefs and saves it back every frame. Give_Gold adds gold only after che
 * reaches 3, and Riseche counts che up on goldb's risegold.
 */
using UnityEngine;

public class risegold : MonoBehaviour
{
    public int AllGold;
    public int gold;
    public int che;
    public bool let;
    public GameObject goldb;
    // Start is called before the first frame update
    void Start()
    {
        gold = 100000;
        AllGold = PlayerPrefs.GetInt("AllGold");
        che  = 0;
        let = false;
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("AllGold",AllGold);
        // let is set only on a frame when che equals exactly 3 and is never reset, so it stays
        // true afterwards.
        if (che == 3)
        {
            let = true;
        }
    }
    public void Give_Gold ()
    {
        if(let)
        {
            AllGold = AllGold + gold;
        }
    }
       public void Riseche ()
    {
        goldb.GetComponent<risegold>().che = goldb.GetComponent<risegold>().che + 1 ;
    }
}
