using UnityEngine;

/// <summary>
/// Each frame, turns this object about Z toward the pointer, as AF does for the bow.
/// RelaseTheBody disables it when the player dies.
/// </summary>
public class FallowH : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        Fallow();
    }
    void Fallow(){
        Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);
    }
}
