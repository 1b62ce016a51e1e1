/*
 * Runs the helmet shop. Purchase flags are saved under BH1 to BH3 and the chosen helmet under HA,
 * HB and HC. Buying spends gold from GoldC and saves the flag at once. Update keeps bought items
 * shown and their buttons locked, and it keeps "HELM" at 1 while any helmet is owned. USEH1 to
 * USEH3 choose exactly one helmet.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class Helmets : MonoBehaviour
{
    public Gold_C GoldC;
    public Button HEL1, HEL2, HEL3;
    public GameObject P1, P2, P3, U1, U2, U3;
    public int ha, hb, hc;
    public int B1, B2, B3, Helm;
    // Use this for initialization
    void Start()
    {
        ha = PlayerPrefs.GetInt("HA");
        hb = PlayerPrefs.GetInt("HB");
        hc = PlayerPrefs.GetInt("HC");

        B1 = PlayerPrefs.GetInt("BH1");
        B2 = PlayerPrefs.GetInt("BH2");
        B3 = PlayerPrefs.GetInt("BH3");
        // A selection whose helmet was never bought is cleared here, in memory only. The saved
        // keys stay as they are until a USEH call writes them.
        if (B1 == 0) { ha = 0; }
        if (B2 == 0) { hb = 0; }
        if (B3 == 0) { hc = 0; }
    }

    // Update is called once per frame
    void Update()
    {
        // This block runs on every frame while B1 is 1. It reads BH1 again from storage, locks the
        // buy button and shows P1 and U1.
        if (B1 == 1)
        {
            B1 = PlayerPrefs.GetInt("BH1");
            HEL1.interactable = false;
            PlayerPrefs.SetInt("HELM", 1);
            P1.SetActive(true);
            U1.SetActive(true);
        }
        if (B2 == 1)
        {

            B2 = PlayerPrefs.GetInt("BH2");
            HEL2.interactable = false;
            PlayerPrefs.SetInt("HELM", 1);
            P2.SetActive(true);
            U2.SetActive(true);
        }
        if (B3 == 1)
        {
            B3 = PlayerPrefs.GetInt("BH3");
            HEL3.interactable = false;
            PlayerPrefs.SetInt("HELM", 1);
            P3.SetActive(true);
            U3.SetActive(true);
        }
        // "HELM" goes back to 0 only when none of the three helmets is owned.
        if (B1 == 0 && B2 == 0 && B3 == 0)
        {
            PlayerPrefs.SetInt("HELM", 0);
        }
    }
    public void Helmet_1()
    {
        // The check uses >=, so exactly 5000 gold buys the helmet and leaves 0.
        if (GoldC.AllGold >= 5000)
        {
            GoldC.AllGold = GoldC.AllGold - 5000;
            B1 = 1;
            // The flag is saved right away, so a purchase survives even if the scene closes before
            // Update runs.
            PlayerPrefs.SetInt("BH1", B1);
        }
    }
    public void Helmet_2()
    {
        if (GoldC.AllGold >= 7500)
        {
            GoldC.AllGold = GoldC.AllGold - 7500;
            B2 = 1;
            PlayerPrefs.SetInt("BH2", B2);
        }
    }
    public void Helmet_3()
    {
        if (GoldC.AllGold >= 10000)
        {
            GoldC.AllGold = GoldC.AllGold - 10000;
            B3 = 1;
            PlayerPrefs.SetInt("BH3", B3);
        }
    }
    public void USEH1()
    {
        ha = 1;
        hb = 0;
        hc = 0;
        // All three keys are written together, so the saved choice always names only one helmet.
        PlayerPrefs.SetInt("HA", ha);
        PlayerPrefs.SetInt("HB", hb);
        PlayerPrefs.SetInt("HC", hc);
    }  
    public void USEH2()
    {
        hb = 1;
        ha = 0;
        hc = 0;
        PlayerPrefs.SetInt("HA", ha);
        PlayerPrefs.SetInt("HB", hb);
        PlayerPrefs.SetInt("HC", hc);
    }
    public void USEH3()
    {
        hc = 1;
        hb = 0;
        ha = 0;
        PlayerPrefs.SetInt("HA", ha);
        PlayerPrefs.SetInt("HB", hb);
        PlayerPrefs.SetInt("HC", hc);
    }
}
