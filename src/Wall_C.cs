/*
 * Runs enemy and pickup spawning and acts as a barrier. Start schedules one of each enemy prefab
 * and raises c and d. Update turns each raised flag into at most one delayed coroutine and lowers
 * it. An Enemy_1 or Enemy_2 hitting this collider destroys one object tagged EnemyR_1 or EnemyR_2
 * and queues a replacement. Arrows, enemy arrows and Wall objects that touch it are destroyed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wall_C : MonoBehaviour
{
    public GameObject Pre_En1;

    public GameObject Pre_En2;

    public GameObject S_Potion;

    public GameObject BowGem;

    /// <summary>
    /// a and b are raised only by collisions here; c is public, and the potion pickup raises it to
    /// request the next potion.
    /// </summary>
    private bool a, b;

    public bool c;
    public bool d;
    public bool space;

    // Start is called before the first frame update
    void Start()
    {
        c = true;
        d = true;
        
        StartCoroutine(EnB1());
        StartCoroutine(EnB2());
        
    }

    // Update is called once per frame
    void Update()
    {
        if (a)
        {
            a = false;
            
            StartCoroutine(En1());
        }

        if (b)
        {
            b = false;
            
            StartCoroutine(En2());
        }

        // The flag is lowered before SWP starts, so a request made during the wait queues a
        // separate, overlapping spawn.
        if (c)
        {
            c = false;
            StartCoroutine(SWP());
        }

        // When space is true, the gem request is consumed without spawning, so no gem appears
        // until d is raised again.
        if (d)
        {
            d = false;
            if(!space)
            { StartCoroutine(BWP());
            }
        }
    
    }
    void OnCollisionEnter2D(Collision2D col)
    {

        // FindGameObjectWithTag returns a single match, so at most one EnemyR_1 is destroyed per
        // hit.
        if (col.gameObject.tag == "Enemy_1")
        {
            Destroy(GameObject.FindGameObjectWithTag("EnemyR_1"));
            
            a = true;
        }

        if (col.gameObject.tag == "Enemy_2")
        {
            Destroy(GameObject.FindGameObjectWithTag("EnemyR_2"));
            
            b = true;
        }

        if (col.gameObject.tag == "Wall")
        {
            Destroy(col.gameObject);
        }

        if (col.gameObject.tag == "En_Ar")
        {
            Destroy(col.gameObject);
        }

        if (col.gameObject.tag == "Arrow")
        {
            Destroy(col.gameObject);
        }

    }

    void OnTriggerEnter2D(Collider2D Tri)
    {
        if (Tri.gameObject.tag == "En_Ar")
        {
            Destroy(Tri.gameObject);
        }

        if (Tri.gameObject.tag == "Arrow")
        {
            Destroy(Tri.gameObject);
        }
    }

    void Spawn_1()
    {
        // Float Random.Range includes both bounds; Enemy_1 spawns in the upper band, y 6.37 to
        // 8.2.
        Vector2 spawn = new Vector2(Random.Range(-2f, 6.6f), Random.Range(6.37f, 8.2f)); 

        Instantiate(Pre_En1, spawn, Pre_En1.transform.rotation);
        
    }

    void Spawn_2()
    {
        // Enemy_2 uses a lower band, y 1.36 to 3.4, across the same x range.
        Vector2 spawn = new Vector2(Random.Range(-2f, 6.6f), Random.Range(1.36f, 3.4f)); 

        Instantiate(Pre_En2, spawn, Pre_En2.transform.rotation);
        
    }

    void Spawn_3()
    {
        // Potions and gems share one wider area, x -2.7 to 6.8 and y -4.6 to 4.6.
        Vector2 spawn = new Vector2(Random.Range(-2.7f, 6.8f), Random.Range(-4.6f, 4.6f)); 

        Instantiate(S_Potion, spawn, S_Potion.transform.rotation);
        
    }

    void Spawn_4()
    {
        Vector2 spawn = new Vector2(Random.Range(-2.7f, 6.8f), Random.Range(-4.6f, 4.6f)); 

        Instantiate(BowGem, spawn, BowGem.transform.rotation);
    }
    
    IEnumerator En1()
    {
        yield return new WaitForSeconds(1.5f);

        Spawn_1();
    }

    IEnumerator En2()
    {
        yield return new WaitForSeconds(1.5f);

        Spawn_2();
    }

    /// <summary>
    /// The opening enemies come at 0.5 s and 2 s, while replacements wait 1.5 s for both types.
    /// </summary>
    IEnumerator EnB1()
    {
        yield return new WaitForSeconds(0.5f);

        Spawn_1();
    }
    
    IEnumerator EnB2()
    {
        yield return new WaitForSeconds(2f);

        Spawn_2();
    }

    IEnumerator SWP()
    {
        // Integer Range excludes the upper bound, so the delay is a whole 5 to 9 seconds.
        yield return new WaitForSeconds(Random.Range(5,10));
        
        Spawn_3();

    }
    
    IEnumerator BWP()
    {
        // Likewise, the gem waits a whole 8 to 15 seconds before it appears.
        yield return new WaitForSeconds(Random.Range(8,16));
        
        Spawn_4();

    }

}
