using UnityEngine;

public class TouchB : MonoBehaviour
{

    public NopeShot NP1;

    public NopeShot NP2;

    public Shooting Sh;
    public bool Shot;
    // Start is called before the first frame update
    void Start()
    {
        Shot = false;
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed every frame: Shot is true only while neither NopeShot is touched.
        if (!NP1.touched && !NP2.touched)
        {
            Shot = true;
        }

        if (NP1.touched || NP2.touched)
        {
            Shot = false;
        }
    }

    void Hold()
    {
        Sh.enabled = true;
    }
    
}
