/*
 * Tracks the heavy enemy's health, which starts at 145 and is mirrored on its bar. Damage depends
 * on the colliding source: player contact, each ally bullet type, the special tank bullet, and
 * timed Blitz_Area ticks. At zero or below it destroys itself, with no explosion spawned.
 */
using UnityEngine;

public class Heavy_E_Health : MonoBehaviour
{
    private int maxHealth = 145;
    public int currentHealth;

    public Heavy_E_Health_Bar Heavy_E_Health_Bar;

    public float damageTime = 0.25f;
    private float timerCounter;


    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        Heavy_E_Health_Bar.MaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        timerCounter += Time.deltaTime;
    }

    void OnCollisionEnter2D(Collision2D collision)
    {
        if(collision.gameObject.GetComponent<PlayerControler>()){
            // Integer range, so each player contact deals 20 to 24.
            Damage(Random.Range(20, 25));
        }
    }

    void OnTriggerEnter2D(Collider2D collision){

        // normal
        if(collision.gameObject.GetComponent<Normal_Ally_Bullet>()){
            // Example: 145 health takes eight normal hits; after seven, 5 remain, and the eighth
            // reaches -15.
            Damage(20);
        }

        // medium
        if(collision.gameObject.GetComponent<Medium_Ally_Bullet>()){
            Damage(30);
        }

        // heavy
        if(collision.gameObject.GetComponent<Heavy_Ally_Bullet>()){
            Damage(40);
        }

        // explosive and piercing ammos
        if(collision.gameObject.GetComponent<Explosive_bullet>() || collision.gameObject.GetComponent<Piercing_bullet>()){
            // Three of these hits (165) destroy the heavy enemy from full health.
            Damage(55);
        }

        // special tank
        if(collision.gameObject.GetComponent<Special_Tank_Bullet>()){
            Damage(Random.Range(30, 45));
        }

        
    }

    /// <summary>
    /// The timer starts at 0, so the first tick comes after 0.25 s of lifetime. Each tick deals 15
    /// to 19, up to four ticks a second.
    /// </summary>
    void OnTriggerStay2D(Collider2D collision){
        if(collision.gameObject.GetComponent<Blitz_Area>() && timerCounter >= damageTime){
            Damage(Random.Range(15,20));
            timerCounter = 0;
        }
    }

    /// <summary>
    /// Public entry point used by all the sources above. Health may go negative; the slider
    /// receives that value as it is.
    /// </summary>
    public void Damage(int damage){
        currentHealth -= damage;
        Heavy_E_Health_Bar.SetHealth(currentHealth);

        if(currentHealth <= 0){
            Destroy(gameObject);
        }
    }
}
