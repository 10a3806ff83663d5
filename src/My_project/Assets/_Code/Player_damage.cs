/*
 * Tracks health and lives, applies damage from enemy contact, enemy bullets, mines and Blitz
 * areas, repairs while E is held, and toggles a low-health overlay. Only Damage and Repair write
 * currentHealth, and both push the new value to the health bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_damage : MonoBehaviour
{
    public int maxHealth = 200;
    public int currentHealth;
    /// <summary>
    /// This is the number of seconds E must be held per repair. The accumulator is not cleared on
    /// release, so partial progress carries over.
    /// </summary>
    float reparation_cooldown = 3f;
    public float reparation_last_used;
    public Ally_health_bar ally_health_bar;
    public Hearts_destroyer hearts_destroyer;
    public Hearts_creator hearts_creator;
    private int lives = 2;
    public float damageTime = 0.75f;
    private float timerCounter;
    public GameObject canvasLowHP;
    public Image repairing;
    public int MinHealth;
    public int RepairHealth;
    public int MineDamage;


    // Start is called before the first frame update
    void Start()
    {
        currentHealth = maxHealth;
        ally_health_bar.MaxHealth(maxHealth);
    }

    // Update is called once per frame
    void Update()
    {
        // This timer advances every frame, so after damageTime has passed away from a Blitz area
        // the first tick lands at once. One timer is shared by all Blitz areas.
        timerCounter += Time.deltaTime;
        if (Input.GetKey(KeyCode.E))
        {
            reparation_last_used = reparation_last_used + Time.deltaTime;
            if (reparation_last_used > reparation_cooldown)
            {
                Repair(RepairHealth);
                reparation_last_used = 0f;
            }
            repairing.enabled = true;
        }
        else
        {
            repairing.enabled = false;
        }
        if (currentHealth <= MinHealth)
        {
            canvasLowHP.SetActive(true);
        }
        else
        {
            canvasLowHP.SetActive(false);
        }
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if ((collision.gameObject.GetComponent<Car_bomb_behaviour>() != null) || (collision.gameObject.GetComponent<Light_Enemy_Controller>() != null) || (collision.gameObject.GetComponent<Medium_Enemy_Controller>() != null) || (collision.gameObject.GetComponent<Heavy_Enemy_Controller>() != null))
        {
            Damage(50);
        }
    }
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Normal_Enemy_Bullet>() != null)
        {
            // Integer Random.Range excludes its upper bound, so this deals 15 to 24 damage.
            Damage(Random.Range(15, 25));
        }
        if (collision.gameObject.GetComponent<life>() != null)
        {
            hearts_creator.Lives();
            // Lives can reach 3 here. The next Damage call clamps it back to 2, unless that call
            // is lethal, in which case the death uses up the extra life without hiding a heart.
            lives++;
        }
        if (collision.gameObject.GetComponent<Mine_behaviour>() != null)
        {
            Damage(MineDamage);
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Blitz_Area>() != null)
        {
            if (timerCounter >= damageTime)
            {
                Damage(Random.Range(5, 20));
                timerCounter = 0f;
            }
        }
    }
    public void Damage(int damage)
    {
        currentHealth -= damage;
        ally_health_bar.SetHealth(currentHealth);
        // For example, with lives 2 and health 30, a 50-point hit gives -20. That hides heart2,
        // leaves lives at 1 and refills health to maxHealth. A later lethal hit with lives 1 hides
        // heart1 and destroys the player.
        if (currentHealth <= 0 && lives == 1)
        {
            hearts_destroyer.Lives(lives);
            lives--;
            GameObject.Destroy(this.gameObject);

        }
        if (currentHealth <= 0 && lives >= 2)
        {
            hearts_destroyer.Lives(lives);
            lives--;
            ally_health_bar.SetHealth(maxHealth);
            currentHealth = maxHealth;
        }
        if (lives >= 3)
        {
            lives = 2;
        }

    }

    void Repair(int repair)
    {
        // Health is capped at maxHealth: 180 plus 40, with a maximum of 200, gives 200.
        currentHealth = Mathf.Min(currentHealth + repair, maxHealth);
        ally_health_bar.SetHealth(currentHealth);

    }


}
