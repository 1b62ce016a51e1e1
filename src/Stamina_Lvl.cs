/*
 * Runs the stamina upgrade shop. Owned flags S1 to S4 are loaded at start, and each owned item has
 * its buy button locked and its U object shown. Every frame, Update saves the four selection
 * fields from Stamina under keys A to D and the owned flags. Each ST method charges its price from
 * Gold, makes that level the only selected one, marks it owned and locks its button.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Stamina_Lvl : MonoBehaviour
{
    public Stamina Stamina;
    public Gold_C Gold;
    public int s1, s2, s3, s4;
    public GameObject p1, p2, p3, p4;
    public GameObject B1, B2, B3, B4, U1, U2, U3, U4;
    // Use this for initialization
    void Start()
    {
        s1 = PlayerPrefs.GetInt("S1");
        s2 = PlayerPrefs.GetInt("S2");
        s3 = PlayerPrefs.GetInt("S3");
        s4 = PlayerPrefs.GetInt("S4");
        // Locking the button here, and again after a purchase, is what stops the UI from offering
        // the item again. The ST methods do not check the owned flag themselves.
        if (s1 == 1)
        {
            U1.SetActive(true);
            B1.GetComponent<Button>().interactable = false;
        }
        if (s2 == 1)
        {
            U2.SetActive(true);
            B2.GetComponent<Button>().interactable = false;
        }
        if (s3 == 1)
        {
            U3.SetActive(true);
            B3.GetComponent<Button>().interactable = false;
        }
        if (s4 == 1)
        {
            U4.SetActive(true);
            B4.GetComponent<Button>().interactable = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        // The selection fields may be changed elsewhere, for example by Sta_U, so writing them
        // every frame keeps the saved choice in step.
        PlayerPrefs.SetInt("A", Stamina.a);
        PlayerPrefs.SetInt("B", Stamina.b);
        PlayerPrefs.SetInt("C", Stamina.c);
        PlayerPrefs.SetInt("D", Stamina.d);
        PlayerPrefs.SetInt("S1", s1);
        PlayerPrefs.SetInt("S2", s2);
        PlayerPrefs.SetInt("S3", s3);
        PlayerPrefs.SetInt("S4", s4);
    }

    public void ST1()
    {
        // The check is strict, so exactly 500 gold is not enough. With 501 gold the purchase goes
        // through and leaves 1.
        if (Gold.AllGold > 500)
        {
            Stamina.a = 1;
            p1.SetActive(true);
            Stamina.b = 0;
            Stamina.c = 0;
            Stamina.d = 0;
            s1 = 1;
            Gold.AllGold = Gold.AllGold - 500;
            B1.GetComponent<Button>().interactable = false;
            U1.SetActive(true);

        }

    }
    public void ST2()
    {
        // This check is also strict: 1501 or more gold is needed, and 1500 is deducted.
        if (Gold.AllGold > 1500)
        {
            Stamina.b = 1;
            p2.SetActive(true);
            Stamina.a = 0;
            Stamina.c = 0;
            Stamina.d = 0;
            s2 = 1;
            Gold.AllGold = Gold.AllGold - 1500;
            B2.GetComponent<Button>().interactable = false;
            U2.SetActive(true);
        }
    }
    public void ST3()
    {
        // 3001 or more gold is needed, and 3000 is deducted.
        if (Gold.AllGold > 3000)
        {
            Stamina.c = 1;
            p3.SetActive(true);
            Stamina.b = 0;
            Stamina.a = 0;
            Stamina.d = 0;
            s3 = 1;
            Gold.AllGold = Gold.AllGold - 3000;
            B3.GetComponent<Button>().interactable = false;
            U3.SetActive(true);
        }
    }
    public void ST4()
    {
        // 5001 or more gold is needed, and 5000 is deducted.
        if (Gold.AllGold > 5000)
        {
            Stamina.d = 1;
            p4.SetActive(true);
            Stamina.b = 0;
            Stamina.c = 0;
            Stamina.a = 0;
            s4 = 1;
            Gold.AllGold = Gold.AllGold - 5000;
            B4.GetComponent<Button>().interactable = false;
            U4.SetActive(true);
        }
    }

}
