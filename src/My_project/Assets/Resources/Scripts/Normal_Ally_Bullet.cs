/*
 * Moves a fired bullet in a straight line and destroys it after deathtime seconds. When it touches
 * an enemy, an enemy bullet or any object with a box or composite collider, it spawns the
 * explosion prefab and destroys itself.
 */
using UnityEngine;

public class Normal_Ally_Bullet : MonoBehaviour
{
    public float bulletSpeed = 12.5f;
    public float deathtime = 40.0f;
    private float timer;
    public GameObject explosion;
    public Vector3 direction;

    // Start is called before the first frame update
    void Start()
    {
        timer = 0.0f;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        if (timer >= deathtime)
        {
            Destroy(this.gameObject);

        }
        // Distance per second is bulletSpeed times the length of direction. The shooters set
        // direction to the turret's unit-length up vector, so the default speed is 12.5 units per
        // second.
        transform.position = transform.position + direction * bulletSpeed * Time.deltaTime;
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if ((collision.gameObject.GetComponent<Light_Enemy_Controller>() != null) || (collision.gameObject.GetComponent<Medium_Enemy_Controller>() != null) || (collision.gameObject.GetComponent<Heavy_Enemy_Controller>() != null) || (collision.gameObject.GetComponent<Car_bomb_behaviour>() != null) || (collision.gameObject.GetComponent<Normal_Enemy_Bullet>() != null) || (collision.gameObject.GetComponent<BoxCollider2D>() != null) || (collision.gameObject.GetComponent<CompositeCollider2D>() != null))

        {
            Debug.Log("Something hit");
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(this.gameObject);
        }
    }
}
