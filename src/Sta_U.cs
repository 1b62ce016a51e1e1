/*
 * Sets one of Stamina's fields a, b, c or d to 1 and the other three to 0. There is no cost or
 * ownership check here.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Sta_U : MonoBehaviour
{
    public Stamina Stamina;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Clears the other three fields so only one holds 1 after each call.
    /// </summary>
    public void ST1()
    {
        Stamina.a = 1;
        Stamina.b = 0;
        Stamina.c = 0;
        Stamina.d = 0;
    }
    public void ST2()
    {
        Stamina.b = 1;
        Stamina.a = 0;
        Stamina.c = 0;
        Stamina.d = 0;
    }
    public void ST3()
    {
        Stamina.c = 1;
        Stamina.b = 0;
        Stamina.a = 0;
        Stamina.d = 0;
    }
    public void ST4()
    {
        Stamina.d = 1;
        Stamina.b = 0;
        Stamina.c = 0;
        Stamina.a = 0;
    }
}
