/*
 * Keeps the "Tail_E3" equip flag: it is loaded on start and saved every frame, and Equip_C sets it
 * while clearing the other three tail flags.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Bought3 : MonoBehaviour
{
    public Bought B1;
    public Bought2 B2;
    public Bought4 B4;
    public int Equipped_T3;
    // Use this for initialization
    void Start()
    {
        Equipped_T3 = PlayerPrefs.GetInt("Tail_E3");
    }

    // Update is called once per frame
    void Update()
    {
        PlayerPrefs.SetInt("Tail_E3", Equipped_T3);
    }
    /// <summary>
    /// Clears the sibling flags directly on their components, so all three references must be
    /// assigned.
    /// </summary>
    public void Equip_C()
    {
        Equipped_T3 = 1;
        B1.Equipped_T1 = 0;
        B2.Equipped_T2 = 0;
        B4.Equipped_T4 = 0;
    }
}
