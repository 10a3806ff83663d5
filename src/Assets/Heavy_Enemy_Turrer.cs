/*
 * Aims and fires the heavy enemy's turret. When the player is within maxRange and the ray toward
 * it hits Player first, it turns the Rigidbody2D to face the player and fires a
 * Normal_Enemy_Bullet. Shots come at most once every fireRate seconds, each with a shot sound.
 */
using UnityEngine;

public class Heavy_Enemy_Turrer : MonoBehaviour
{
    public float fireRate = 4;
    public Transform player;
    public GameObject EnemyBullet;
    public Rigidbody2D rb;
    public int maxRange = 14;
    public float counter;
    public Transform spawner;

    public AudioSource audioEmitter;
    public AudioClip shooting_sound;

    // Start is called before the first frame update
    void Start()
    {
        counter = 0;
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        bool PlayerInsight()
        {
            float distance = 1.2f;
            Vector3 direction = Vector3.Normalize(player.position - transform.position);
            RaycastHit2D ray = Physics2D.Raycast(transform.position + direction*distance, direction);

            // Stricter than the hull's check: only a hit on the object named Player counts, so
            // Bullet or BaseLimit hits do not trigger firing.
            if (ray.collider != null && ray.collider.gameObject.name == "Player"){
                return true;
            }
            else {return false;}
        }

        Vector3 direction = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0); 
        float distance_EnemyToPlayer = direction.magnitude;

        if (distance_EnemyToPlayer <= maxRange && PlayerInsight()){
            Vector3 diference = player.position - transform.position;
            // Atan2 measures from +x, and subtracting 90 turns local up toward the player.
            // Example: player straight above gives atan2(1,0) = 90°, so the rotation is 0.
            float rotationZ = Mathf.Atan2(diference.y, diference.x) * Mathf.Rad2Deg - 90f;
            rb.rotation = rotationZ;
            shoot();
        }
    }

    void shoot()
    {   
        if (Time.time >= counter){
            // counter holds the earliest time of the next shot, and 0 at Start lets the first shot
            // fire at once. Example: a shot at 10 s with fireRate 4 blocks until 14 s.
            counter = Time.time + fireRate;
            GameObject bullet = Instantiate(EnemyBullet, spawner.position, transform.rotation);
            // The bullet's direction is this object's up vector, not the diference vector computed
            // above.
            bullet.GetComponent<Normal_Enemy_Bullet>().direction = transform.up;
            audioEmitter.PlayOneShot(shooting_sound);
        }
    }
}
