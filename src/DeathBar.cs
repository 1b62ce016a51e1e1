/*
 * Declares a component whose Start and Update do nothing.
 */
using UnityEngine;

public class DeathBar : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
