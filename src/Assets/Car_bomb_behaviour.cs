using UnityEngine;
using System;

public class Car_bomb_behaviour : MonoBehaviour
{
    public Transform player;
    public int range;
    public float nextPosArea = 3.5f;
    public float movementSpeed = 2.5f;
    Vector3 firstPos;
    Vector3 nextPos;
    Vector3 randomPoint;

    //animations
    Animator animator;
    
    void nextPosition(){
    randomPoint = UnityEngine.Random.insideUnitCircle*nextPosArea;
            nextPos = randomPoint + base.transform.position;
    }

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();

        player = GameObject.Find("Player").transform;
        firstPos = new Vector3(base.transform.position.x, base.transform.position.y, 0f);

        nextPosition();
    }

    // Update is called once per frame
    void Update()
    {
        bool PlayerInsight()
        {
            float distance = 1.2f;
            Vector3 direction = Vector3.Normalize(player.position - base.transform.position);
            RaycastHit2D ray = Physics2D.Raycast((Vector2)base.transform.position + (Vector2)direction*distance, (Vector2)direction);

            if (ray.collider != null){
                if (ray.collider.gameObject.name == "Player"){return true;
                } else if (ray.collider.tag == "Bullet"){return true;
                } else if (ray.collider.tag == "BaseLimit"){return true;}
                else {return false;}
            }
            else {return false;}
        }

        animator.SetBool("isIdle", true);
        animator.SetBool("isMoving", false);

        float distance_EnemyToNextPos = Vector3.Distance(nextPos, base.transform.position);

        Vector3 direction = new Vector3(player.position.x - base.transform.position.x, player.position.y - base.transform.position.y, 0); 
        float distance_EnemyToPlayer = direction.magnitude;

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
            base.transform.position = base.transform.position + (Vector3.Normalize(player.position - base.transform.position) * movementSpeed) * Time.deltaTime;
            base.transform.up = new Vector3(player.position.x - base.transform.position.x, player.position.y - base.transform.position.y, 0); 
        } 
        //go to next position
        if(PlayerInsight() == false && firstPos != base.transform.position)
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isMoving", true);
            base.transform.position = base.transform.position + (Vector3.Normalize(nextPos - base.transform.position) * movementSpeed) * Time.deltaTime;
            base.transform.up = nextPos - base.transform.position;

            if(distance_EnemyToNextPos <= 0.2f){
                randomPoint = UnityEngine.Random.insideUnitCircle*nextPosArea;
                nextPos = randomPoint + base.transform.position;
                nextPosition(); // go to new position
            }

            float distance = 1.2f;
            Vector3 direction1 = Vector3.Normalize(nextPos - base.transform.position);
            RaycastHit2D ray = Physics2D.Raycast((Vector2)base.transform.position + (Vector2)direction1*distance, (Vector2)(nextPos - base.transform.position));

            //verify line-of-sight
            if (ray.collider != null){
                if (ray.collider.tag == "Wall" && ray.distance - 2 <= distance_EnemyToNextPos){ 
                    randomPoint = UnityEngine.Random.insideUnitCircle*nextPosArea;
                    nextPos = randomPoint + base.transform.position;
                    nextPosition(); // go to new position
                }
            }        
        }
    }
}
