/*
 * Moves an enemy projectile each frame along a set direction, removes it after a fixed lifetime,
 * and when it touches one of several kinds of object it spawns an explosion and removes itself.
 * The turret that fires it assigns its direction right after creating it.
 */
using UnityEngine;

public class Normal_Enemy_Bullet : MonoBehaviour
{
    public float bulletSpeed = 11f;
    public float deathtime = 8f;
    private float timer;

    public GameObject explosion;

    public Vector3 direction;

    void Start()
    {
        timer = 0f;
    }

    void Update()
    {    
        // Lifetime counts scaled seconds, so with the defaults a unit-length direction carries the
        // bullet at most 11 × 8 = 88 units.
        timer += Time.deltaTime;
        if (timer >= deathtime)
        {
            Destroy(gameObject);
        }
        transform.position += direction * bulletSpeed * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        // Any single match is enough; the two collider checks make the bullet stop on any object
        // carrying a BoxCollider2D or CompositeCollider2D, whatever scripts it has.
        if (collision.gameObject.GetComponent<PlayerControler>() || collision.gameObject.GetComponent<Car_bomb_behaviour>() || collision.gameObject.GetComponent<Normal_Ally_Bullet>() || collision.gameObject.GetComponent<Medium_Ally_Bullet>() || collision.gameObject.GetComponent<Heavy_Ally_Bullet>() || collision.gameObject.GetComponent<BoxCollider2D>() || collision.gameObject.GetComponent<CompositeCollider2D>())
        {
            Debug.Log("Player hit");
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

}
