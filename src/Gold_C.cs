using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Gold holds this session's earnings, starting at 0. AllGold is the saved total.
/// </summary>
public class Gold_C : MonoBehaviour
{
    public int Gold;
    public int AllGold;

    public bool menu;

    // Start is called before the first frame update
    void Start()
    {
        Gold = 0;
        // A missing key reads as 0.
        AllGold = PlayerPrefs.GetInt("AllGold");
    }

    // Update is called once per frame
    void Update()
    {
        // Saved every frame, so the stored total follows each change.
        PlayerPrefs.SetInt("AllGold", AllGold);

        Current_Gold();
    }

    void Current_Gold(){
        // "Gold"-tagged labels show the saved total; others show the session amount.
        if(gameObject.tag == "Gold"){
            gameObject.GetComponent<Text>().text = AllGold.ToString();
        }else{
            gameObject.GetComponent<Text>().text = Gold.ToString();
        }
    }
    public void Addgold(){
        // With Gold 30, AllGold gains 30 and Gold becomes 60.
        AllGold += Gold;
        Gold += Gold;
    }
}
