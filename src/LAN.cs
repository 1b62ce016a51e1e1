/*
 * Each frame, copies the shot flag of the Shooting component found in its children into the
 * Animator's "Shot" bool.
 */
using UnityEngine;

public class LAN : MonoBehaviour
{
    Animator anim;
    public Component Check;
    /// <summary>
    /// Latches true on the first shot and is never reset here.
    /// </summary>
    public bool done;
    // Start is called before the first frame update
    void Start()
    {
        anim = GetComponent<Animator>();
        Check = GetComponentInChildren<Shooting>();
    }

    // Update is called once per frame
    void Update()
    {
        AnimC();
    }

    void Fallow(){
        Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
        float angleDeg = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angleDeg, Vector3.forward);
    }

    void AnimC(){
        if(Check.GetComponent<Shooting>().shot){
            done = true;
            anim.SetBool("Shot", true);
        }else{
            anim.SetBool("Shot", false);
        }
    }
}
