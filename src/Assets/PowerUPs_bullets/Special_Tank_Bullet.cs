/*
 * Moves along direction at bulletSpeed units per second, with direction set by the shooter after
 * instantiation. It destroys itself after deathtime seconds, or on touching an enemy, an enemy
 * bullet or any object with a BoxCollider2D or CompositeCollider2D, spawning explosion on impact.
 */
using UnityEngine;

public class Special_Tank_Bullet : MonoBehaviour
{
    public float bulletSpeed = 12.5f;
    float timer;
    public float deathtime = 45f;

    public Vector3 direction;
    public GameObject explosion;
    private void Start()
    {
        timer = 0;
    }

    void Update()
    {
        timer += Time.deltaTime;
        // Destroy takes effect at the end of the frame, so the move below still runs this frame.
        if (timer >= deathtime)
        {
            Destroy(gameObject);
        }
        // direction isn't normalized here, so its length scales the speed; Special_Turret_Shooter
        // sets it to transform.up, which has length 1.
        transform.position += direction * bulletSpeed * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Light_Enemy_Controller>() ||collision.gameObject.GetComponent<Medium_Enemy_Controller>() || collision.gameObject.GetComponent<Heavy_Enemy_Controller>() || collision.gameObject.GetComponent<Car_bomb_behaviour>() ||collision.gameObject.GetComponent<Normal_Enemy_Bullet>() || collision.gameObject.GetComponent<BoxCollider2D>() || collision.gameObject.GetComponent<CompositeCollider2D>())
        {
            Debug.Log("Something hit");
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
        
    }
}
