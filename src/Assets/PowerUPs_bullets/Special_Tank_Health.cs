/*
 * Tracks the special tank's health from maxHealth downward and pushes each change to
 * special_Tank_Health_Bar. Collisions with car bombs, light enemies or mines cost 50, and enemy
 * bullets cost 15 to 24. Staying in a Blitz_Area costs 10 to 24, at most once per damageTime
 * seconds.
 */
using UnityEngine;

public class Special_Tank_Health : MonoBehaviour
{
    public int maxHealth = 350;
    public int currentHealth;
    public Special_Tank_Health_Bar special_Tank_Health_Bar;
    public float damageTime = .75f;
    float timerCounter;
    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        special_Tank_Health_Bar.MaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        // Counts time since the last Blitz_Area hit; it grows otherwise, so the first hit inside
        // an area lands at once.
        timerCounter += Time.deltaTime;
    }
    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<Car_bomb_behaviour>() || collision.gameObject.GetComponent<Light_Enemy_Controller>() || collision.gameObject.GetComponent<Mine_behaviour>())
        {
            Damage(50);
        }

    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Normal_Enemy_Bullet>())
        {
            // The int Random.Range excludes its max, giving 15 to 24.
            Damage(Random.Range(15, 25));
        }
       
    }
    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Blitz_Area>() && timerCounter >= damageTime)
        {
            Damage(Random.Range(10, 25));
            // Resetting only after a hit limits area damage to once every 0.75 seconds by default.
            timerCounter = 0;
        }
    }

    public void Damage (int damage)
    {
        // Health isn't clamped here and can go below zero; the slider clamps its displayed value
        // to its range.
        currentHealth -= damage;
        special_Tank_Health_Bar.SetHealth(currentHealth);
    }

   
}
