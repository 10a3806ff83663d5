/*
 * Tracks a medium enemy's health and subtracts fixed or random amounts for a ram by the player,
 * hits from ally projectile types and time spent inside a Blitz_Area. Each change is mirrored on
 * its health bar, and the enemy is destroyed at 0 or below.
 */
using UnityEngine;

public class Medium_E_Health : MonoBehaviour
{
    private int maxHealth = 105;
    public int currentHealth;
    public float damageTime = 0.25f;
    private float timerCounter;

    public Medium_E_Health_Bar Medium_E_Health_Bar;

    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        Medium_E_Health_Bar.MaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        timerCounter += Time.deltaTime;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.GetComponent<PlayerControler>())
        {
            // The int overload of Random.Range excludes its upper bound, giving 20 to 24 damage.
            Damage(Random.Range(20, 25)); 
        }
    }

    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Normal_Ally_Bullet>())
        {
            Damage(20); 
        }

        if (collision.gameObject.GetComponent<Medium_Ally_Bullet>())
        {
            Damage(30);
        }

        if (collision.gameObject.GetComponent<Heavy_Ally_Bullet>())
        {
            Damage(40); 
        }

        // These checks do not exclude each other, so one object with several of these scripts
        // applies every matching damage.
        if (collision.gameObject.GetComponent<Explosive_bullet>() || collision.gameObject.GetComponent<Piercing_bullet>())
        {
            Damage(55);
        }

        if (collision.gameObject.GetComponent<Special_Tank_Bullet>())
        {
            Damage(Random.Range(30, 45)); 
        }

    }

    void OnTriggerStay2D(Collider2D collision)
    {
        // Damage ticks at most once per 0.25 s while the enemy stays in the area, because
        // timerCounter resets only here.
        if (collision.gameObject.GetComponent<Blitz_Area>() && timerCounter >= damageTime)
        {
            Damage(Random.Range(15, 20)); 
            timerCounter = 0f;
        }
    }

    public void Damage(int damage)
    {
        currentHealth -= damage;

        Medium_E_Health_Bar.SetHealth(currentHealth);

        // With 105 health, five normal bullets leave 5, and the sixth drops it to −15, which
        // destroys it.
        if(currentHealth <= 0)
        {
            Destroy(gameObject);
        }
    }
}
