/*
 * Plays Artery_P particle systems when an En_Ar object enters this trigger: index 0 at once, index
 * 1 after 0.5 s, then index 0 again one second later.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Art_P : MonoBehaviour
{
    public GameObject[] Arterys;

    void Awake()
    {
        // At least two objects with this tag must exist in the scene, since indices 0 and 1 are
        // used.
        Arterys = GameObject.FindGameObjectsWithTag("Artery_P");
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

        if (col.gameObject.tag == "En_Ar")
        {
            Arterys[0].gameObject.GetComponent<ParticleSystem>().Play();
            StartCoroutine(Wait1(0.5f));

        }
    }
    IEnumerator Wait1(float sec)
    {

        yield return new WaitForSeconds(sec);

        Arterys[1].gameObject.GetComponent<ParticleSystem>().Play();

        // The integer 1 converts to 1.0 seconds.
        StartCoroutine(Wait2(1));
    }
    IEnumerator Wait2(float sec)
    {

        yield return new WaitForSeconds(sec);

        Arterys[0].gameObject.GetComponent<ParticleSystem>().Play();



    }


}
