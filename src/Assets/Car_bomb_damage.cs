/*
 * Tracks the car bomb's health, which starts at 10 and is mirrored on its health bar. Player
 * contact and ally bullet triggers subtract fixed or random damage. A Blitz_Area subtracts random
 * damage at most once every damageTime seconds while it overlaps. When health reaches zero or
 * below, the explosion prefab is spawned at this position and the object destroys itself.
 */
using UnityEngine;

public class Car_bomb_damage : MonoBehaviour
{
    private int maxHealth = 10;
    public int currentHealth;
    public Car_bomb_health_bar car_bomb_health_bar;

    public float damageTime = 2f;
    private float timerCounter;

    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        // Starting the timer at 2 matches the default damageTime, so the first Blitz_Area tick can
        // land as soon as the overlap begins.
        timerCounter = 2f;

        currentHealth = maxHealth;
        car_bomb_health_bar.MaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        timerCounter += Time.deltaTime;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.GetComponent<PlayerControler>()){
            // 20 is more than the 10 max health, so a single hit from any of these sources
            // destroys the car bomb.
            Damage(20);
        }
    }

    void OnTriggerEnter2D(Collider2D collision){
        if(collision.gameObject.GetComponent<Normal_Ally_Bullet>() ||
            collision.gameObject.GetComponent<Medium_Ally_Bullet>() ||
            collision.gameObject.GetComponent<Heavy_Ally_Bullet>() ||
            collision.gameObject.GetComponent<Explosive_bullet>() ||
            collision.gameObject.GetComponent<Piercing_bullet>()){
            Damage(20);
        }

        if(collision.gameObject.GetComponent<Special_Tank_Bullet>()){
            // Integer Random.Range excludes its upper bound, so this deals 30 to 44.
            Damage(Random.Range(30, 45));
        }
    }

    void OnTriggerStay2D(Collider2D collision){
        if(collision.gameObject.GetComponent<Blitz_Area>() && timerCounter >= damageTime){
            // Deals 5 to 19. Resetting the timer makes the next tick wait another damageTime.
            Damage(Random.Range(5,20));
            timerCounter = 0;
        }
    }

    /// <summary>
    /// Public, so other scripts can apply damage too. Health is not clamped and can go below zero
    /// before the destroy check.
    /// </summary>
    public void Damage(int damage){
        currentHealth -= damage;
        car_bomb_health_bar.SetHealth(currentHealth);

        if(currentHealth <= 0){
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
