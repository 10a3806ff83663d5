/*
 * Drives a temporary tank: A/D rotate it, and W/S push it forward and back through its
 * Rigidbody2D. After tankDuration seconds, or on Q while player is inactive, it restores player,
 * canvas and lowHP at the tank's position and rotation, then deactivates itself. Start deactivates
 * the object, so it begins hidden.
 */
using UnityEngine;

public class Special_Tank_Controller : MonoBehaviour
{
    public GameObject player;
    public GameObject canvas;
    public GameObject lowHP;
    public float tankDuration = 25f;
    float timer;
    public float speed = 12f;
    public float backspeed = 3f;
    public float rotation = 7.5f;
    Animator animator;
    Rigidbody2D rb;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0;
        rb = GetComponent<Rigidbody2D>();
        // Start still runs to its end after SetActive(false), so animator below is still assigned.
        gameObject.SetActive(false);
        animator = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // && binds tighter than ||, so the timeout alone ends the tank, while Q ends it only when
        // player is inactive.
        if (timer >= tankDuration || Input.GetKeyDown(KeyCode.Q) && !player.activeInHierarchy)
        {
            player.SetActive(true);
            canvas.SetActive(true);
            lowHP.SetActive(true);
            player.transform.position = transform.position;
            player.transform.rotation = transform.rotation;
            // Resetting gives the next activation a full tankDuration; Update doesn't run while
            // the object is inactive, so hidden time isn't counted.
            timer = 0;
            gameObject.SetActive(false);
        }
        // Idle is set first each frame, and any held key below overrides it, so the animator shows
        // moving only while A, D, W or S is held.
        animator.speed = .8f;
        animator.SetBool("isIdle", true);
        animator.SetBool("isMoving", false);
        if (Input.GetKey(KeyCode.D))
        {
            transform.Rotate(new Vector3(0, 0, -1) * rotation * Time.deltaTime);
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
        }
        if (Input.GetKey(KeyCode.A))
        {
            transform.Rotate(new Vector3(0, 0, 1) * rotation * Time.deltaTime);
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
        }
        if (Input.GetKey(KeyCode.W))
        {
            rb.AddForce(transform.up * speed * Time.deltaTime);
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);

        }
        if (Input.GetKey(KeyCode.S))
        {
            // Reversing uses the smaller backspeed, 3 against 12 forward by default, and both
            // forces are scaled by deltaTime per frame.
            rb.AddForce(-transform.up * backspeed * Time.deltaTime);
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
        }

    }

}
