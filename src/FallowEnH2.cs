using UnityEngine;

/// <summary>
/// Turns toward the PlaT object about Z, only while En2 is alive.
/// </summary>
public class FallowEnH2 : MonoBehaviour
{
    public GameObject Player;
    public En2 En2;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("PlaT");
    }

    // Update is called once per frame
    void Update()
    {
        if(!En2.dead){
            Fallow();
        }
    }
    void Fallow(){
        Quaternion rotation = Quaternion.LookRotation(Player.GetComponent<Transform>().position - transform.position);
        // Keeps only z and w, so the turn stays in the 2D plane.
        transform.rotation = new Quaternion(0, 0, rotation.z, rotation.w);
    }
}
