/*
 * Removes every banner ad when this object starts, using the persistent admobdemo found by its
 * Admob tag.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DestBC : MonoBehaviour
{
    public admobdemo Admob;
    void Start()
    {
        Admob = GameObject.FindGameObjectWithTag("Admob").GetComponent<admobdemo>();

        Admob.DestroyBanner();

    }

   
}
