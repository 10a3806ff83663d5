/*
 * Drives a light enemy tank each frame through three cases. It chases the player when they are in
 * line of sight and between the minimum and maximum range. It halts when they are in sight but
 * outside that band. It wanders between random nearby points when they are out of sight. Animator
 * flags, a movement sound and a pivot transform follow the tank's state, and a counter with a
 * cooldown limits how often the sound restarts.
 */
using UnityEngine;

public class Light_Enemy_Controller : MonoBehaviour
{
    public Transform player;
    public float nextPosArea = 3.5f;
    private Vector3 firstPos;
    private Vector3 nextPos;

    private Vector3 randomPoint;

    public Transform pivot;

    public float movementSpeed = 5f;
    public int maxRange = 14;
    public int minRange = 5;

    private Animator animator;

    public AudioSource audioEmitter;
    public AudioClip movement_sound;
    private int audios_number;
    private float audio_cold_down = 6.1f;
    private float timer;

    /// <summary>
    /// Picks a target uniformly inside a circle of radius nextPosArea around the current position;
    /// the Vector2 point gets z 0, so the target keeps the tank's own z.
    /// </summary>
    private void nextPosition()
    {
        randomPoint = Random.insideUnitCircle * nextPosArea;
        nextPos = randomPoint + transform.position;
    }

    private void Start()
    {
        animator = GetComponent<Animator>();
        player = GameObject.Find("Player").transform;
        firstPos = new Vector3(transform.position.x, transform.position.y, 0);
        nextPosition();

        audioEmitter = GetComponent<AudioSource>();
        audioEmitter.clip = movement_sound;
    }

    private void Update()
    {
        // The ray starts 1.2 units out toward the player, so colliders nearer the centre are never
        // hit. The first collider hit counts as sight if it is the Player object or is tagged
        // Bullet or BaseLimit, so a bullet or base limit in the way still returns true.
        bool PlayerInsight()
        {
            float px_del_tanque = 1.2f;
            Vector3 dir = Vector3.Normalize(player.position - transform.position);
            RaycastHit2D hit = Physics2D.Raycast(transform.position + dir*px_del_tanque, dir);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "Player")
                {
                    return true;
                }
                if (hit.collider.tag == "Bullet")
                {
                    return true;
                }
                if (hit.collider.tag == "BaseLimit")
                {
                    return true;
                }
            }
            return false;
        }

        // The pivot follows the tank in XY but is held at z -1.
        pivot.position = new Vector3(transform.position.x, transform.position.y, -1);

        float ply_distance = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0).magnitude;

        float nextPosDistance = Vector3.Distance(nextPos, transform.position);


        // Both bounds are strict, so at exactly 5 or exactly 14 units neither chasing nor halting
        // applies.
        if (ply_distance < maxRange && ply_distance > minRange && PlayerInsight())
        {
            // If none of the three branches below runs, these flags keep whatever values they had
            // on the previous frame.
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);

            transform.position += (Vector3.Normalize(player.position - transform.position) * movementSpeed * Time.deltaTime);
            transform.up = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0);
            
            // The count is 0 only when no play is being tracked, so the sound starts once instead
            // of restarting every frame.
            if (audios_number == 0)
            {
                Play();
            }
        }

        // Stop decrements the count even when nothing was playing; the audio block below clamps
        // the negative value back to 0.
        if ((ply_distance > maxRange && PlayerInsight()) || (ply_distance < minRange && PlayerInsight()))
        {
            animator.SetBool("isIdle", true);
            animator.SetBool("isMoving", false);
            Stop();
        }
        
        // firstPos has z 0 and Vector3 equality is approximate; a tank standing on its start point
        // does not wander even with the player out of sight.
        if (PlayerInsight() == false && firstPos != transform.position)
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);

            transform.position += (Vector3.Normalize(nextPos - transform.position) * movementSpeed * Time.deltaTime);
            transform.up = (nextPos - transform.position);
            
            if (audios_number == 0)
            {
                Play();
            }

            // nextPosDistance was measured before this frame's step; once the tank is within 0.2
            // units, a new target is drawn around its current spot.
            if (nextPosDistance <= 0.2f)
            {
                    randomPoint = Random.insideUnitCircle * nextPosArea;
                    nextPos = randomPoint + transform.position;
                    nextPosition();
            }
            float px_del_tanque = 1.2f;
            Vector3 dir = Vector3.Normalize(nextPos - transform.position);
            // Distance is measured from the offset origin. A wall whose hit distance minus 2 is
            // not more than the target distance forces a new target. For example, a target 3 units
            // away and a wall hit at 4.5 gives 2.5 ≤ 3, so the target is replaced.
            RaycastHit2D hit = Physics2D.Raycast(transform.position + dir*px_del_tanque, (nextPos - transform.position));
            if (hit.collider != null && hit.collider.tag == "Wall" && ((hit.distance -2f) <= nextPosDistance))
            {
                randomPoint = Random.insideUnitCircle * nextPosArea;
                nextPos = randomPoint + transform.position;
                nextPosition();
            }
        }
        
        //Audio Controller
        if (audios_number > 0)
        {
            // While a play is counted the timer runs; after 6.1 s the count falls to 0, and the
            // next moving frame starts the sound again.
            timer += Time.deltaTime;
            if (timer > audio_cold_down)
            {
                audios_number--;
            }
        }
        // Clamping also absorbs the negative count that Stop can leave and resets the timer for
        // the next play.
        if (audios_number <= 0)
        {
            audios_number = 0;
            timer = 0;
        }
    }

    //Audio Methods
    private void Play()
    {
        audios_number++;
        audioEmitter.Play();
    }

    private void Stop()
    {
        audioEmitter.Stop();
        audios_number--;
    }
}
