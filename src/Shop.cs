/*
 * Runs the tail shop. The owned flags T1A to T4A are loaded from PlayerPrefs at start, and owned
 * tails get their Paid and Equip objects shown. Update writes all four flags back on every frame,
 * which is how a purchase gets saved. Each Tail method charges its price from Gold only if enough
 * gold is there and the tail is not owned yet.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Shop : MonoBehaviour
{
    public Gold_C Gold;
    public int T1A, T2A, T3A, T4A;
    public GameObject T1_Paid, T2_Paid, T3_Paid, T4_Paid, Equip_T1, Equip_T2, Equip_T3, Equip_T4;
    // Use this for initialization
    void Start()
    {
        T1A = PlayerPrefs.GetInt("T1A");
        T2A = PlayerPrefs.GetInt("T2A");
        T3A = PlayerPrefs.GetInt("T3A");
        T4A = PlayerPrefs.GetInt("T4A");

        if (T1A == 1)
        {
            T1_Paid.SetActive(true);
            Equip_T1.SetActive(true);
        }
        if (T2A == 1)
        {
            T2_Paid.SetActive(true);
            Equip_T2.SetActive(true);
        }
        if (T3A == 1)
        {
            T3_Paid.SetActive(true);
            Equip_T3.SetActive(true);
        }
        if (T4A == 1)
        {
            T4_Paid.SetActive(true);
            Equip_T4.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Saving depends on this running after a purchase. A purchase made in the last frame
        // before the scene closes is kept only in memory.
        PlayerPrefs.SetInt("T1A", T1A);
        PlayerPrefs.SetInt("T2A", T2A);
        PlayerPrefs.SetInt("T3A", T3A);
        PlayerPrefs.SetInt("T4A", T4A);
    }
    public void Tail_1()
    {
        // Prices rise 2500, 5000, 7500 and 10000. The >= check means 2500 gold buys tail 1 and
        // leaves 0.
        if (Gold.AllGold >= 2500 && T1A == 0)
        {
            Gold.AllGold = Gold.AllGold - 2500;
            T1A = 1;
            T1_Paid.SetActive(true);
            Equip_T1.SetActive(true);
        }
    }
    public void Tail_2()
    {
        if (Gold.AllGold >= 5000 && T2A == 0)
        {
            Gold.AllGold = Gold.AllGold - 5000;
            T2A = 1;
            T2_Paid.SetActive(true);
            Equip_T2.SetActive(true);
        }
    }
    public void Tail_3()
    {
        if (Gold.AllGold >= 7500 && T3A == 0)
        {
            Gold.AllGold = Gold.AllGold - 7500;
            T3A = 1;
            T3_Paid.SetActive(true);
            Equip_T3.SetActive(true);
        }
    }
    public void Tail_4()
    {
        if (Gold.AllGold >= 10000 && T4A == 0)
        {
            Gold.AllGold = Gold.AllGold - 10000;
            T4A = 1;
            T4_Paid.SetActive(true);
            Equip_T4.SetActive(true);
        }
    }
}
