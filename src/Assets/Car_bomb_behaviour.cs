/*
 * Drives a 2D enemy that chases the object named "Player" when a raycast toward it reaches it, and
 * otherwise wanders between random points near its current position. Start caches the Animator and
 * the player transform and picks the first wander target. Update resets the animator flags to
 * idle, sets animation speed by distance to the player, then steps either toward the player or
 * toward nextPos. The wander target is re-rolled on arrival, or when a raycast toward it hits a
 * "Wall" close enough. Movement writes transform.position directly, with no physics forces.
 */
using UnityEngine;

public class Car_bomb_behaviour : MonoBehaviour
{
    public Transform player;
    public int range;
    /// <summary>
    /// Radius of the circle, centred on the current position, from which each wander target is
    /// drawn.
    /// </summary>
    public float nextPosArea = 3.5f;
    public float movementSpeed = 2.5f;
    Vector3 firstPos;
    Vector3 nextPos;
    Vector3 randomPoint;

    //animations
    Animator animator;
    
    /// <summary>
    /// Adds a random 2D offset of up to nextPosArea to the current position. insideUnitCircle has z
    /// = 0, so the target keeps this object's z.
    /// </summary>
    void nextPosition(){
    randomPoint = Random.insideUnitCircle*nextPosArea;
            nextPos = randomPoint + transform.position;
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

        player = GameObject.Find("Player").transform;
        // Spawn point with z forced to 0. The wander branch in Update only runs while the position
        // differs from it.
        firstPos = new Vector3(transform.position.x, transform.position.y, 0f);

        nextPosition();
    }

    // Update is called once per frame
    void Update()
    {
        // Casts from 1.2 units out along the direction to the player. A first hit on the object
        // named Player, or on anything tagged Bullet or BaseLimit, counts as sight. No hit, or any
        // other collider, gives false.
        bool PlayerInsight()
        {
            float distance = 1.2f;
            Vector3 direction = Vector3.Normalize(player.position - transform.position);
            RaycastHit2D ray = Physics2D.Raycast(transform.position + direction*distance, direction);

            if (ray.collider != null){
                if (ray.collider.gameObject.name == "Player"){return true;
                } else if (ray.collider.tag == "Bullet"){return true;
                } else if (ray.collider.tag == "BaseLimit"){return true;}
                else {return false;}
            }
            else {return false;}
        }

        // Idle is the default each frame, and the moving branches below overwrite it. This stops
        // the flags from sticking at "moving" after the enemy halts.
        animator.SetBool("isIdle", true);
        animator.SetBool("isMoving", false);

        float distance_EnemyToNextPos = Vector3.Distance(nextPos, transform.position);

        Vector3 direction = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0); 
        float distance_EnemyToPlayer = direction.magnitude;

        // Example: with the player 3 units away the animation plays at 0.9, and at 5 units it
        // plays at 0.4.
        if(distance_EnemyToPlayer <= 4){
            animator.speed = 0.9f;
        } else{
            animator.speed = 0.4f;
        }


        //point atack
        if (distance_EnemyToPlayer < range && PlayerInsight())
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            // Each step is movementSpeed times the frame time along the unit direction. At the
            // default 2.5 and 60 fps that is about 0.042 units per frame.
            transform.position = transform.position + (Vector3.Normalize(player.position - transform.position) * movementSpeed) * Time.deltaTime;
            // Points the sprite's up axis at the player, with z removed so it only turns in the 2D
            // plane.
            transform.up = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0); 
        } 
        //go to next position
        if(PlayerInsight() == false && firstPos != transform.position)
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            // Same step rule as the chase branch, aimed at the current wander target.
            transform.position = transform.position + (Vector3.Normalize(nextPos - transform.position) * movementSpeed) * Time.deltaTime;
            transform.up = nextPos - transform.position;

            // This distance was measured before this frame's step, so arrival within 0.2 is judged
            // on the previous position.
            if(distance_EnemyToNextPos <= 0.2f){
                randomPoint = Random.insideUnitCircle*nextPosArea;
                nextPos = randomPoint + transform.position;
                nextPosition(); // go to new position
            }

            float distance = 1.2f;
            Vector3 direction1 = Vector3.Normalize(nextPos - transform.position);
            // Second raycast, toward the wander target. A Wall hit re-rolls the target when its
            // distance minus 2 is at most the remaining distance. Example: target 3 units away,
            // wall hit at 4.5; 2.5 <= 3, so a new target is picked.
            RaycastHit2D ray = Physics2D.Raycast(transform.position + direction1*distance, nextPos - transform.position);

            //verify line-of-sight
            if (ray.collider != null){
                if (ray.collider.tag == "Wall" && ray.distance - 2 <= distance_EnemyToNextPos){ 
                    randomPoint = Random.insideUnitCircle*nextPosArea;
                    nextPos = randomPoint + transform.position;
                    nextPosition(); // go to new position
                }
            }        
        }
    }
}
