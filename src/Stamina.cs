/*
 * Drives a stamina bar by scaling this object's x to CurrentS / MaxStamina each frame while Body
 * is alive, and hides the bar once Body is dead. Saved upgrade flags A to D pick the starting
 * value and the cap (1, 1.5, 2, 2.5 or 2.82). Stamina regenerates slowly, drains by 0.01 per frame
 * while the ModShot on Mod reports stamina false, and toggles that ModShot's stc around 0.2.
 * Setting up from outside gives a fast refill for about half a second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stamina : MonoBehaviour
{

    public RelaseTheBody Body;

    public GameObject Mod;

    public int MaxStamina = 1;

    public float CurrentS = 1;

    public bool up;
    
    public bool Stop;

    public float Ratio;

    public int a;
    public int b;
    public int c;
    public int d;
    
    // Start is called before the first frame update
    void Start()
    {
        // Flags are checked in order A to D with no else, so the last set flag wins; with none set
        // CurrentS stays 1.
        CurrentS = 1;

        a = PlayerPrefs.GetInt("A");
        b = PlayerPrefs.GetInt("B");
        c = PlayerPrefs.GetInt("C");
        d = PlayerPrefs.GetInt("D");
        
        if (a == 1 )
        {
            CurrentS = 1.5f;
                
        }
        
        if (b == 1 )
        {
            CurrentS = 2f;
                
        }
        
        if (c == 1 )
        {
            CurrentS = 2.5f;
                
        }
        
        if (d == 1 )
        {
            CurrentS = 2.82f;
                
        }
        
    }

    // Update is called once per frame
    void Update()
    {

        if (up)
        {
            // Adds 4 per second. Each frame that up is true starts another Up coroutine, and the
            // first one to finish clears up after 0.5 s.
            CurrentS += Time.deltaTime * 4;

            StartCoroutine(Up(0.5f));
        
        }

        if (!Body.dead)
        {
            
            UpdateStaminaBar();
            
        }
        else { gameObject.SetActive(false); }
        

    }

    void UpdateStaminaBar()
    {
        if (CurrentS <= 0)
        {
            CurrentS = 0; }
        
            // The scale uses Ratio from the previous call, so the bar lags one frame behind
            // CurrentS.
            gameObject.GetComponent<Transform>().localScale = new Vector3(Ratio, 1, 1);

            // With the default MaxStamina of 1, Ratio equals CurrentS and is compared directly
            // with the caps below.
            Ratio = CurrentS / MaxStamina;

            // Each tier regenerates 0.2 per second below its cap, then clamps at the cap and ends
            // any fast refill. Example with only B set: CurrentS 1.9 rises about 0.0033 per frame
            // at 60 fps until Ratio reaches 2, then is set to 2.
            if (a == 0 && b == 0 && c == 0 && d == 0)
            {
                if (Ratio < 1)   
                { CurrentS += 1 * Time.deltaTime / 5; }
                
                if (Ratio >= 1)
                { CurrentS = 1; up = false; }
                
            }

            if (a == 1)
            {
                if (Ratio < 1.5f)   
                { CurrentS += 1 * Time.deltaTime / 5; }
                
                if (Ratio >= 1.5f)
                { CurrentS = 1.5f; up = false; }
                
            }
            
            if (b == 1)
            {
                if (Ratio < 2)   
                { CurrentS += 1 * Time.deltaTime / 5; }
                
                if (Ratio >= 2)
                { CurrentS = 2; up = false; }
                
            }
            
            if (c == 1)
            {
                if (Ratio < 2.5f)   
                { CurrentS += 1 * Time.deltaTime / 5; }
                
                if (Ratio >= 2.5f)
                { CurrentS = 2.5f; up = false; }
                
            }
            
            if (d == 1)
            {
                if (Ratio < 2.82f)   
                { CurrentS += 1 * Time.deltaTime / 5; }
                
                if (Ratio >= 2.82f)
                { CurrentS = 2.82f; up = false; }
                
            }

            // The drain is per frame, not per second, so it scales with frame rate: 0.6 per second
            // at 60 fps.
            if (!Mod.gameObject.GetComponent<ModShot>().stamina && CurrentS > 0)
            {
                CurrentS -= 0.01f;
            }

            // stc is false at 0.2 or below and true above it, and it is recomputed every frame.
            if (CurrentS <= 0.2)
            {
                Mod.gameObject.GetComponent<ModShot>().stc = false;
            }

            if (CurrentS > 0.2)
            {
                Mod.gameObject.GetComponent<ModShot>().stc = true;
            }
        
    }

    /// <summary>
    /// Clears the fast-refill flag after sec seconds whether or not the cap was reached.
    /// </summary>
    IEnumerator Up(float sec)
    {
        yield return new WaitForSeconds(sec);
        
        up = false;
        
    }
}
