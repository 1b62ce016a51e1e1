/*
 * On Start, sets onspace on the assigned HeadP_off and nothing else.
 */
using UnityEngine;

public class SpaceHell : MonoBehaviour
{
    public HeadP_off HO;

    void Start()
    {
        HO.onspace = true;
    }

  
    void Update()
    {
        
    }
}
