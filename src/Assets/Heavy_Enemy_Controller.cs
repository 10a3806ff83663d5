/*
 * Moves the heavy enemy. With the player in sight, it advances while the distance lies between
 * minRange and maxRange, and halts outside that band. Out of sight, it wanders to random nearby
 * points, re-rolling on arrival or when a wall blocks the way. The movement sound is counted in
 * audios_number: moving plays the clip only when the count is zero, halting calls Stop, and a
 * timer lowers the count after audio_cold_down seconds. Start fills the animator, player, first
 * target and clip that Update relies on.
 */
using UnityEngine;

public class Heavy_Enemy_Controller : MonoBehaviour
{
    public Transform player;
    public float nextPosArea = 3f;
    public float movementSpeed = 0.6f;
    public int maxRange = 10;
    public int minRange = 4;
    Vector3 firstPos;
    Vector3 nextPos;
    Vector3 randomPoint;

    public Transform pivot;

    //animations
    Animator animator;

    public AudioSource audioEmitter;
    public AudioClip movement_sound;
    int audios_number;
    float timer;
    /// <summary>
    /// Seconds a counted play stays counted before the count is lowered.
    /// </summary>
    float audio_cold_down = 6.1f;
    
    void nextPosition(){
    randomPoint = Random.insideUnitCircle*nextPosArea;
            nextPos = randomPoint + transform.position;
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

        player = GameObject.Find("Player").transform;
        firstPos = new Vector3(transform.position.x, transform.position.y, 0f);

        nextPosition();

        // Replaces any inspector-assigned audioEmitter with the AudioSource on this object.
        audioEmitter = GetComponent<AudioSource>();
        audioEmitter.clip = movement_sound;
    }

    // Update is called once per frame
    void Update()
    {
        // Same sight rule as the car bomb: a first ray hit on Player, or on anything tagged Bullet
        // or BaseLimit, counts as seeing.
        bool PlayerInsight()
        {
            float distance = 1.2f;
            Vector3 direction = Vector3.Normalize(player.position - transform.position);
            RaycastHit2D ray = Physics2D.Raycast(transform.position + direction*distance, direction);

            if (ray.collider != null){
                if (ray.collider.gameObject.name == "Player"){return true;}
                else if (ray.collider.tag == "Bullet"){return true;}
                else if (ray.collider.tag == "BaseLimit"){return true;}
                else {return false;}
            }
            else {return false;}
        }

        animator.SetBool("isIdle", true);
        animator.SetBool("isMoving", false);
        // Keeps the pivot on the hull's x,y at z = -1 each frame.
        pivot.position = new Vector3(transform.position.x, transform.position.y, -1f);

        Vector3 direction = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0); 
        float distance_EnemyToPlayer = direction.magnitude;

        float distance_EnemyToNextPos = Vector3.Distance(nextPos, transform.position);

        // go to player
        if(distance_EnemyToPlayer < maxRange && distance_EnemyToPlayer > minRange && PlayerInsight()){
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            // At the default 0.6 units per second, this enemy moves much slower than the car bomb.
            transform.position = transform.position + (Vector3.Normalize(player.position - transform.position) * movementSpeed) * Time.deltaTime;
            transform.up = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0); 
            // Starts the clip only when no play is counted, so staying in range does not restart
            // it every frame.
            if(audios_number == 0){Play();}
        }

        // out of range and stoped
        if((distance_EnemyToPlayer > maxRange && PlayerInsight()) || (distance_EnemyToPlayer < minRange && PlayerInsight())){
            // A distance exactly equal to minRange or maxRange matches neither this branch nor the
            // advance branch.
            animator.SetBool("isIdle", true);
            animator.SetBool("isMoving", false);
            // Stop lowers the count every frame this holds. The clamp at the end of Update brings
            // it back to zero.
            Stop();
        }

        // go to next position
        if(PlayerInsight() == false && firstPos != transform.position)
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            transform.position = transform.position + (Vector3.Normalize(nextPos - transform.position) * movementSpeed) * Time.deltaTime;
            transform.up = nextPos - transform.position;
            if(audios_number == 0){Play();}

            // The distance was measured before this frame's step.
            if(distance_EnemyToNextPos <= 0.2f){
                randomPoint = Random.insideUnitCircle*nextPosArea;
                nextPos = randomPoint + transform.position;
                nextPosition(); // go to new position
            }

            // verify line-of-sight
            float dis = 1.2f;
            Vector3 direction1 = Vector3.Normalize(nextPos - transform.position);
            RaycastHit2D ray = Physics2D.Raycast(transform.position + direction1*dis, nextPos - transform.position);
            if (ray.collider != null){
                // A Wall hit re-rolls the target when its distance minus 2 is at most the
                // remaining distance. Example: hit at 4, target 2.5 away; 2 <= 2.5, so the target
                // is re-rolled.
                if (ray.collider.tag == "Wall" && ray.distance - 2 <= distance_EnemyToNextPos){ 
                    Debug.Log("collider In Range! : " + ray.distance.ToString());
                    Debug.Log("Distance to POINT: " + distance_EnemyToNextPos.ToString());
                    Debug.Log("Wall In Range!");
                    randomPoint = Random.insideUnitCircle*nextPosArea;
                    nextPos = randomPoint + transform.position;
                    nextPosition(); // go to new position
                }
            }        
        }
        // audio counter
        if(audios_number > 0){
            // The timer runs only while a play is counted. Past 6.1 s, the count drops by one per
            // frame until zero, and then the timer resets.
            timer += Time.deltaTime;
            if(timer > audio_cold_down){
                audios_number -= 1;
            }
        }
        if(audios_number <= 0){
            audios_number = 0;
            timer = 0f;
        }
    }

    // plays the movement sound
    void Play()
    {
        // Counts the play before starting the clip. The count is what blocks restarts on later
        // frames.
        audios_number += 1;
        audioEmitter.Play();
    }

    // stops the movement sound
    void Stop()
    {
        // Decrements even when nothing is playing, which is why Update clamps the count at zero.
        audioEmitter.Stop();
        audios_number -=1;
    }
}
