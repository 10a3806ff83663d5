using UnityEngine;

public class Normal_Enemy_Bullet : MonoBehaviour
{
    public float bulletSpeed = 11f;
    public float deathtime = 8f;
    private float timer;

    public GameObject explosion;

    public Vector3 direction;

    void stars()
    {
        timer = 0f;
    }

    void Update()
    {    
        timer += Time.deltaTime;
        if (timer >= deathtime)
        {
            Destroy(gameObject);
        }
        transform.position += direction * bulletSpeed * Time.deltaTime;
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<PlayerControler>() == true || collision.gameObject.GetComponent<Car_bomb_behaviour>() == true || collision.gameObject.GetComponent<Normal_Ally_Bullet>() == true || collision.gameObject.GetComponent<Medium_Ally_Bullet>() == true || collision.gameObject.GetComponent<Heavy_Ally_Bullet>() == true || collision.gameObject.GetComponent<BoxCollider2D>() == true || collision.gameObject.GetComponent<CompositeCollider2D>() == true)
        {
            Debug.Log("Player hit");
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }

}
