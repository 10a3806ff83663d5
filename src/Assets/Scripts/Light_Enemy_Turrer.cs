/*
 * Aims and fires a light enemy turret. Each frame, if the player is within maxRange and is the
 * first collider on a ray toward them, the turret rotates its Rigidbody2D to face them and tries
 * to shoot. Shots are limited to one per fireRate seconds, and each bullet takes the turret's up
 * vector as its direction.
 */
using UnityEngine;

public class Light_Enemy_Turrer : MonoBehaviour
{

    public Transform player;
    public GameObject EnemyBullet;
    public Rigidbody2D rb;
    public float fireRate = 5f;
    public float counter;
    public Transform spawner;
    public int maxRange = 14;

    public AudioSource audioEmitter;
    public AudioClip shooting_sound;

    // Start is called before the first frame update
    void Start()
    {
        counter = 0f;
        player = GameObject.Find("Player").transform;
    }

    // Update is called once per frame
    void Update()
    {
        bool PlayerInsight()
        {        
            float px_del_tanque = 1.2f;
            Vector3 dir = Vector3.Normalize(player.position - transform.position);
            // The ray starts 1.2 units out, so only the Player object as the first hit counts; any
            // other collider in between blocks the shot.
            RaycastHit2D hit = Physics2D.Raycast(transform.position + dir*px_del_tanque, dir);
            if (hit.collider != null)
            {
                if (hit.collider.gameObject.name == "Player")
                {
                    return true;
                }
            }
            return false;
        }

        float ply_distance = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0).magnitude;
        if (ply_distance <= maxRange && PlayerInsight())
        {
            Vector3 diff = player.position - transform.position;
            // Atan2 gives the angle from the +x axis, and subtracting 90 turns the up axis toward
            // the player; a player straight above gives 90 − 90 = 0.
            float angleToTurn = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg - 90f;

            rb.rotation = angleToTurn;
            shoot();
        }
    }

    void shoot()
    {
        if(Time.time >= counter)
        {
            // counter starts at 0, so the first shot is immediate; a shot at Time.time 10 blocks
            // the next one until 15.
            counter = Time.time + fireRate;
            
            GameObject clone = Instantiate(EnemyBullet, spawner.position, transform.rotation);
            Normal_Enemy_Bullet script = clone.GetComponent<Normal_Enemy_Bullet>();
            script.direction = transform.up;
            audioEmitter.PlayOneShot(shooting_sound);
        }
    }
}
