using UnityEngine;

/// <summary>
/// Each frame, points this object's local X axis at the PlaT object.
/// </summary>
public class FallowPlayer : MonoBehaviour
{

    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        Player = GameObject.FindGameObjectWithTag("PlaT");
    }

    // Update is called once per frame
    void Update()
    {
        Vector2 playerV = Player.GetComponent<Transform>().position;
        Vector2 ownV = transform.position;
        Vector2 direction = playerV - ownV;

        // Example: a target straight above gives atan2(1, 0) = 90 degrees.
        var angleDeg = Mathf.Atan2 (direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis (angleDeg, Vector3.forward);
    }
}
