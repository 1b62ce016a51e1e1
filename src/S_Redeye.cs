/*
 * Runs the jump and bend animations. Each one starts from a key (Space or W) or from a button
 * callback, and a coroutine ends it on a timer. The t_jump and t_bend flags stop the key path from
 * starting the same move again while it plays. A jump from the button also pauses aiming and
 * shooting for 0.5 seconds and sets Jumper, which S_StopF and S_StopF2 check before turning
 * shooting back on.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class S_Redeye : MonoBehaviour
{
    public GameObject JumpB;
    public GameObject BendB;
    public GameObject ButtS;
    public S_Shooting sh;
    public S_AF af;
    public GameObject Head;
    public Animator anim;
    public bool Jumper;
    public bool Bender;
    public RelaseTheBody RB;
    public Wall_C WC;
    private bool t_jump = true;
    private bool t_bend = true;
    // Use this for initialization
    void Start()
    {
        RB.space = true;
        WC.space = true;
        anim.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (t_jump)
        {
            Jump();
        }
        if (t_bend)
        {
            Bend();
        }
    }
    void Jump()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            StartCoroutine(Waiter(0.9f));
        }
    }
    /// <summary>
    /// Unlike the key path, this is not gated by t_jump. It runs both the animation timer and Jum.
    /// </summary>
    public void Jumped()
    {
        StartCoroutine(Waiter(0.9f));
        StartCoroutine(Jum(0.5f));
    }

    IEnumerator Waiter(float sec)
    {
        // Head following stays off for the whole 0.9 second jump. Afterwards it is turned back on,
        // and the jump button becomes usable again.
        Head.GetComponent<HeadP_off>().fallow = false;
        t_jump = false;
        anim.SetBool("Jump", true);
        yield return new WaitForSeconds(sec);
        anim.SetBool("Jump", false);
        t_jump = true;
        Head.GetComponent<HeadP_off>().fallow = true;
        JumpB.GetComponent<Button>().interactable = true;
    }
    void Bend()
    {
        if (Input.GetKeyDown(KeyCode.W))
        {
            StartCoroutine(Waiter2(0.75f));
        }
    }
    public void Bended()
    {
        StartCoroutine(Waiter2(0.75f));
    }
    IEnumerator Waiter2(float sec)
    {
        t_bend = false;
        anim.SetBool("Bend", true);
        yield return new WaitForSeconds(sec);
        anim.SetBool("Bend", false);
        t_bend = true;
        BendB.GetComponent<Button>().interactable = true;
    }
    /// <summary>
    /// Turns off the shoot button, S_Shooting and S_AF for the given seconds, then turns them back
    /// on in reverse order.
    /// </summary>
    IEnumerator Jum(float sec)
    {
        ButtS.GetComponent<Button>().interactable = false;
        Jumper = true;
        sh.enabled = false;
        af.enabled = false;
        yield return new WaitForSeconds(sec);
        af.enabled = true;
        sh.enabled = true;
        Jumper = false;
        ButtS.GetComponent<Button>().interactable = true;
    }
}
