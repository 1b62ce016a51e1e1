using UnityEngine;
using System.Collections;

public class ModShot : MonoBehaviour {
//Create an Empty GameObject that will work as an arrow to follow Touch
    private Vector2 StartP, EndP, Direction, rel;
    public GameObject Arrow; // Arrow is the Arrow we are going to Instantiate( Throw it)        
    private GameObject Clone_Arrow;
    public bool  stamina = true ;
    // To Stop The arrow
    public bool stc = true, dont, done;

    public bool CanFallow;

    public GameObject TB; // Passing TB to Other scripts in AimCon (Tanken Arrows).

    public bool stop;
    public float Force; // You can Control the Force (Speed) from Start Velocity (Force).
    public float slope1, slope2, sb; // Spd IS (-sb).(If slope ==(<) from 0)THEN It is Thrown ELSE NO

//Initial Values
    
    void Start () 
    {   
        dont = false;// You can Control to Stop the bow from moving with (bool dont).
        stop = true; // Boolean to Start Throw.
        stc = true;
        stamina = true;    
        CanFallow = true;
    }
    
//Touching Controlls
    void Update() 
     {
     // Bows Controll From Phone Touching
    foreach (Touch tap in Input.touches) 
    {
        HandleTouch(tap.fingerId,
           Camera.main.ScreenToWorldPoint(tap.position),
           tap.phase
       );
    }
     // Mouse input is read only when no finger touches, so a touch never counts as a click too.
     if (Input.touchCount == 0) 
     {
                if (Input.GetMouseButtonDown(0)) {
                    HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Began);
                }
                if (Input.GetMouseButton(0)) {
                    HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Moved);
                }
                if (Input.GetMouseButtonUp(0)) {
                    HandleTouch(10, Camera.main.ScreenToWorldPoint(Input.mousePosition), TouchPhase.Ended);
                }
            }
        }
//Bow and Arrow Follow Mouse
    void Fallow ()
    {
        
        Vector2 direction = Input.mousePosition - Camera.main.WorldToScreenPoint(transform.position);
        float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(angle, Vector3.forward);

    }
    void HandleTouch(int touchFingerId, Vector3 touchPosition , TouchPhase touchPhase) {
        switch (touchPhase) {
            case TouchPhase.Began:
                StartP = touchPosition;
                break;
            case TouchPhase.Moved:
                break;
            case TouchPhase.Ended:
                EndP = touchPosition;
                Direction = EndP - StartP;
                
                // Every gate must be open: no cooldown (stop, stc), AimCon allows shooting (tb),
                // and Dts has not blocked the bow.
                if (stop && stc && TB.gameObject.GetComponent<AimCon>().tb && !dont  )
                {
                    Vector2 TheP = transform.position ;
                    // Aim runs from the bow to the release point, so the arrow's rotation and push
                    // share one direction.
                    Vector2 direction = EndP - TheP;
                    float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
                    slope1 = EndP.x;
                    slope2 = StartP.x;
                    // sb is the horizontal swipe length: a release 2 units left of the press gives
                    // sb = -2. Only leftward swipes (sb < 0) fire, and -sb scales the impulse, so
                    // longer swipes shoot harder.
                    sb = slope1 - slope2;
                    if (sb < 0 && !gameObject.GetComponent<Shooting>().shot  && !TB.gameObject.GetComponent<AimCon>().cs)
                    {
                        Clone_Arrow = Instantiate(Arrow, transform.position, Quaternion.AngleAxis(angle, Vector3.forward));
                        Clone_Arrow.GetComponent<Rigidbody2D>().AddForce(direction * Force * -sb, ForceMode2D.Impulse);
                        // Starting the cooldown right after the shot stops a second release from
                        // firing again within half a second.
                        StartCoroutine(Waiter(0.5f));
                    }

                    
                 }
                break;
        }
    }
// Coroutine is (Number of Seconds)
    IEnumerator Waiter (float sec)
    {
        // The shared Shooting.shot flag stays true during the wait, which also blocks the shot
        // check above.
        stop = false;
        gameObject.GetComponent<Shooting>().shot = true;
        stamina = false;
        yield return new WaitForSeconds(sec);
        stop = true;
        gameObject.GetComponent<Shooting>().shot = false;
        stamina = true;

    }
    /// <summary>
    /// Dts and UnDts let other objects pause and resume shooting without disabling this component.
    /// </summary>
    public void Dts ()
    {
        dont = true;
    }
    public void UnDts ()
    {
        dont = false;
    }
}
