/*
 * Keeps the "Tail_E2" equip flag: it is loaded on start and saved every frame, and Equip_C sets it
 * while clearing the other three tail flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bought2 : MonoBehaviour
{
    public Bought B1;
    public Bought3 B3;
    public Bought4 B4;
    public int Equipped_T2;
    // Use this for initialization
    void Start()
    {
        Equipped_T2 = PlayerPrefs.GetInt("Tail_E2");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("Tail_E2", Equipped_T2);
    }
    /// <summary>
    /// Clears the sibling flags directly on their components, so all three references must be
    /// assigned.
    /// </summary>
    public void Equip_C()
    {
        Equipped_T2 = 1;
        B1.Equipped_T1 = 0;
        B3.Equipped_T3 = 0;
        B4.Equipped_T4 = 0;   
    }
}
