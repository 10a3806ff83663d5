/*
 * Controls the player tank. A/D rotate it, W/S push its Rigidbody2D forward or back, and holding E
 * freezes animation and zeroes speed, back speed and rotation. Touching an OilDestroyer trigger
 * turns on a boost that raises forward and back speed and shows speedImage. While specialActive is
 * set, pressing Q hides the player, its canvas and the low-HP object and enables specialTank at
 * the player's position. speed and backspeed are reassigned every frame from stored or boost
 * values, so editing them at runtime does not last.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerControler : MonoBehaviour
{
    public Image speedImage;
    public Text S_Tank_Available;

    float timePassed = 0.0f;

    
    public float speed = 5f;
    public float backspeed = 2f;
    public float rotation = 10f;
    
    public bool OilpowerUpActive;

    public float PowerSpeed = 8f;
    public float PowerBackspeed = 3f;

    float normal_speed;
    float normal_backspeed;
    float normal_rotation;

    private float targetTimeToPerformAction = 8.0f;

    public Rigidbody2D rb;

    public bool specialActive = false;
    public GameObject specialTank;
    public GameObject canvas;
    public GameObject lowHP;

    //animation
    Animator animator;

    // Start is called before the first frame update
    void Start()
    {
        rb = GetComponent<Rigidbody2D>();

        animator = GetComponent<Animator>();

        // Inspector values captured once. The E release and the end of the boost restore these.
        normal_speed = speed;
        normal_backspeed = backspeed;
        normal_rotation = rotation;

        speedImage.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Reset each frame; holding E sets it to 0 further down.
        animator.speed = 0.8f;

        //normal movement
        
        animator.SetBool("isIdle", true);
        animator.SetBool("isMoving", false);

        // The availability text follows specialActive every frame.
        if(specialActive == true){
            S_Tank_Available.gameObject.SetActive(true);
        } else{
            S_Tank_Available.gameObject.SetActive(false);
        }

        if(specialActive == true && Input.GetKeyDown(KeyCode.Q)){
            specialTank.SetActive(true);
            specialActive = false;
            specialTank.transform.position = gameObject.transform.position;
            // Deactivating this object stops later Updates, but the rest of this frame's Update
            // still runs.
            gameObject.SetActive(false);
            canvas.SetActive(false);
            lowHP.SetActive(false);
        }

        if(Input.GetKey(KeyCode.D))
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            transform.Rotate(new Vector3(0,0, -1) * rotation * Time.deltaTime);
        }

        if(Input.GetKey(KeyCode.A))
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            transform.Rotate(new Vector3(0,0, 1) * rotation * Time.deltaTime);
        }

        if(Input.GetKey(KeyCode.W))
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            // The force is scaled by frame time, so speed sets the push per second. The
            // Rigidbody2D's mass and drag decide the resulting velocity.
            rb.AddForce(transform.up * speed * Time.deltaTime);
        }

        if(Input.GetKey(KeyCode.S))
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            rb.AddForce(-transform.up * backspeed * Time.deltaTime);
        }


        //slow
        if(Input.GetKey(KeyCode.E)){
            // Input was already applied above this frame, so these zeroes only take effect from
            // the next frame.
            animator.speed = 0f;
            speed = 0f;
            backspeed = 0f;
            rotation = 0f;
        } else {
            speed = normal_speed;
            backspeed = normal_backspeed;
            rotation = normal_rotation;
        }

        //power up
        if(OilpowerUpActive == true && !Input.GetKey(KeyCode.E)){
            // The timer advances only while E is not held, so holding E pauses the boost
            // countdown.
            timePassed += Time.deltaTime;
            // Only forward and back speed are boosted; rotation keeps its normal value.
            speed = PowerSpeed;
            backspeed = PowerBackspeed;
            speedImage.gameObject.SetActive(true);
        }

        if(OilpowerUpActive == false && !Input.GetKey(KeyCode.E)){
            speed = normal_speed;
            backspeed = normal_backspeed;
            speedImage.gameObject.SetActive(false);
        }

        // The boost ends after more than 8 s of E-free time, and the timer resets for the next
        // pickup.
        if(timePassed > targetTimeToPerformAction){
            OilpowerUpActive = false;
            timePassed = 0;
        }
    }



    void OnTriggerEnter2D(Collider2D col)
     {
         if (col.gameObject.GetComponent<OilDestroyer>()){
            // Only sets the flag. A second pickup while the boost is active does not reset
            // timePassed, so the boost ends on the first pickup's schedule.
            OilpowerUpActive = true;
         }
     }

}
