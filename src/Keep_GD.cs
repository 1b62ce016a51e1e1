using UnityEngine;

/// <summary>
/// Survives scene loads, keeping Current_Gold across them.
/// </summary>
public class Keep_GD : MonoBehaviour
{
    public int Current_Gold;
    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
