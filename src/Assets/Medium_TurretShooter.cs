/*
 * Aims the medium turret at the mouse and fires one of three bullet types on left click. Three
 * bools mark the selected type, and keys 1–3 choose normal, explosive or piercing; the last two
 * are allowed only while the matching text component reports ammo. Ammo counts are reread from the
 * text components each frame, decremented per special shot, then written back and displayed. When
 * a count reaches zero, the turret falls back to normal. A switch or a shot resets the cooldown
 * timer, and holding E blocks firing.
 */
using UnityEngine;

public class MediumTurretShooter : MonoBehaviour
{
    public GameObject normalbulletPrefab;
    public GameObject explosivebulletPrefab;
    public GameObject piercingbulletPrefab;
    public Transform player;
    public Transform shooter;
    public Transform spawner;
    public float bulletCooldown;
    public float timeSinceShootBullet;

    Vector3 direction;

    public bool normal_bullet;
    public bool explosive_bullet;
    public bool piercing_bullet;
    public Explosive_bullet_text explosive_bullet_text;
    public Piercing_bullet_text piercing_bullet_text;

    public Bullet_type bullet_type;

    /// <summary>
    /// Local copies, refreshed from the text components every Update, so changes made elsewhere to
    /// total_amount show up next frame.
    /// </summary>
    int explosive_bullets_ammount;
    int piercing_bullets_ammount;

    public AudioSource audioEmitter;
    public AudioClip shooting_sound;

    // Start is called before the first frame update
    void Start()
    {
        normal_bullet = true;
        explosive_bullet = false;
        piercing_bullet = false;

        explosive_bullets_ammount = explosive_bullet_text.total_amount;
        piercing_bullets_ammount = piercing_bullet_text.total_amount;
    }

    // Update is called once per frame
    void Update()
    {
        Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Drops z so the turret only turns in the 2D plane toward the mouse's world point.
        direction = new Vector3(mousePosition.x - transform.position.x, mousePosition.y - transform.position.y, 0f);
        transform.up = direction;

        explosive_bullets_ammount = explosive_bullet_text.total_amount;
        piercing_bullets_ammount = piercing_bullet_text.total_amount;

        if(Input.GetKeyDown(KeyCode.Alpha1) && !normal_bullet){
            normal_bullet = true;
            explosive_bullet = false;
            piercing_bullet = false;
            bullet_type.Normal();

            // After a switch, a shot must wait bulletCooldown again.
            timeSinceShootBullet = 0f;
        }

        if(Input.GetKeyDown(KeyCode.Alpha2) && explosive_bullets_ammount > 0 && !explosive_bullet){
            normal_bullet = false;
            explosive_bullet = true;
            piercing_bullet = false;
            bullet_type.Explosive();

            timeSinceShootBullet = 0f;
        }

        if(Input.GetKeyDown(KeyCode.Alpha3) && piercing_bullets_ammount > 0 && !piercing_bullet){
            normal_bullet = false;
            explosive_bullet = false;
            piercing_bullet = true;
            bullet_type.Piercing();

            timeSinceShootBullet = 0f;
        }

        // Added after the switches, so a switch this frame leaves the timer at one frame's
        // deltaTime.
        timeSinceShootBullet += Time.deltaTime;

        if (Input.GetMouseButtonDown(0) && timeSinceShootBullet > bulletCooldown && !Input.GetKey(KeyCode.E)) {
            // The sound plays for every accepted click, before the bullet type is checked.
            audioEmitter.PlayOneShot(shooting_sound);
            if(normal_bullet){
                GameObject bullet = Instantiate(normalbulletPrefab, spawner.position, transform.rotation);
                bullet.GetComponent<Medium_Ally_Bullet>().direction = transform.up;

                timeSinceShootBullet = 0f;
            }
            
            if(explosive_bullet && explosive_bullets_ammount > 0){
                GameObject bullet = Instantiate(explosivebulletPrefab, spawner.position, transform.rotation);
                bullet.GetComponent<Explosive_bullet>().direction = transform.up;
                explosive_bullets_ammount--;
                // Writes the count back so the text component and the local copy agree. Example:
                // with 3 explosive rounds, the third shot leaves 0 and the next click fires
                // normal.
                explosive_bullet_text.total_amount = explosive_bullets_ammount;
                explosive_bullet_text.Text(explosive_bullets_ammount);

                timeSinceShootBullet = 0f;

                if(explosive_bullets_ammount == 0){
                    // Only the normal and explosive flags change here; piercing is already false
                    // while explosive is selected.
                    normal_bullet = true;
                    explosive_bullet = false;
                    bullet_type.Normal();
                }
            }

            if(piercing_bullet && piercing_bullets_ammount > 0){
                GameObject bullet = Instantiate(piercingbulletPrefab, spawner.position, transform.rotation);
                bullet.GetComponent<Piercing_bullet>().direction = transform.up;
                piercing_bullets_ammount--;
                piercing_bullet_text.total_amount = piercing_bullets_ammount;
                piercing_bullet_text.Text(piercing_bullets_ammount);

                timeSinceShootBullet = 0f;
                // Same fallback as explosive: at zero rounds, normal is selected again.
                if(piercing_bullets_ammount == 0){
                    normal_bullet = true;
                    piercing_bullet = false;
                    bullet_type.Normal();
                }
            }
        }
    }
}
