/*
 * Plays a timed sequence of Artery particle systems when an arrow enters this trigger: index 0 at
 * once, index 2 after 0.5 s, then index 1 after a further second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Art_En1 : MonoBehaviour
{
    public GameObject[] Arterys;

    void Awake()
    {
        // The search covers the whole scene, so every Art_En1 holds the same set and needs at
        // least three such objects for the indices below.
        Arterys = GameObject.FindGameObjectsWithTag("Artery");
        foreach (GameObject artery in Arterys)
        {
            artery.gameObject.GetComponent<ParticleSystem>().Stop();

        }
    }

    void Update()
    {

    }
    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Arrow")
        {
            Arterys[0].gameObject.GetComponent<ParticleSystem>().Play();
            // Each new arrow entry starts another chain, so repeated hits replay the sequence.
            StartCoroutine(Wait1(0.5f));

        }
    }
    IEnumerator Wait1(float sec)
    {

        yield return new WaitForSeconds(sec);

        Arterys[2].gameObject.GetComponent<ParticleSystem>().Play();

        StartCoroutine(Wait2(1f));
    }
    IEnumerator Wait2(float sec)
    {

        yield return new WaitForSeconds(sec);

        Arterys[1].gameObject.GetComponent<ParticleSystem>().Play();


        
    }


}
