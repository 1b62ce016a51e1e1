using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Copies Gold's text every frame, so this label always mirrors it.
/// </summary>
public class Last_S : MonoBehaviour
{
    public GameObject Gold;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<Text>().text = Gold.gameObject.GetComponent<Text>().text;
    }
}
