/*
 * Aims the light turret at the mouse and fires the chosen round on left click after
 * bulletCooldown. Keys 1, 2 and 3 pick normal, explosive or piercing, and the three bools act as a
 * one-hot selection. The special types can only be picked while their text component holds ammo.
 * Normal shots spawn a Normal_Ally_Bullet. Each special shot takes one from the shared count in
 * the text component, updates its label, and drops back to normal rounds when the count hits zero.
 */
using UnityEngine;

public class LightTurretShooter : MonoBehaviour
{
    public GameObject normalbulletPrefab, explosivebulletPrefab, piercingbulletPrefab;
    public Transform player, shooter, spawner;
    public float bulletCooldown;
    public float timeSinceShootBullet;

    Vector3 direction;
    public bool normal_bullet, explosive_bullet, piercing_bullet;
    public Explosive_bullet_text explosive_bullet_text;
    public Piercing_bullet_text piercing_bullet_text;
    public Bullet_type bullet_type;
    /// <summary>
    /// These are per-frame copies of the counts held by the text components. Ammo pickups that
    /// change total_amount are seen here on the next frame.
    /// </summary>
    private int explosive_bullets_ammount;
    private int piercing_bullets_ammount;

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
        direction = new Vector3(mousePosition.x - this.transform.position.x, mousePosition.y - this.transform.position.y, 0);
        // Only the x and y of the cursor are used, so the turret's up axis turns toward the mouse
        // within the 2D plane.
        this.transform.up = direction;

        explosive_bullets_ammount = explosive_bullet_text.total_amount;
        piercing_bullets_ammount = piercing_bullet_text.total_amount;

        if (Input.GetKeyDown(KeyCode.Alpha1) && (normal_bullet == false))
        {
            normal_bullet = true;
            explosive_bullet = false;
            piercing_bullet = false;
            bullet_type.Normal();
            // Restarting the timer on a switch means no shot can follow until bulletCooldown has
            // passed, matching the reload bar's reset.
            timeSinceShootBullet = 0f;
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && (explosive_bullets_ammount > 0) && (explosive_bullet == false))
        {
            normal_bullet = false;
            explosive_bullet = true;
            piercing_bullet = false;
            bullet_type.Explosive();
            timeSinceShootBullet = 0f;
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) && (piercing_bullets_ammount > 0) && (piercing_bullet == false))
        {
            normal_bullet = false;
            explosive_bullet = false;
            piercing_bullet = true;
            bullet_type.Piercing();
            timeSinceShootBullet = 0f;
        }

        timeSinceShootBullet += Time.deltaTime;
        // No shot is fired while E is held, because that key repairs in Player_damage.
        if (Input.GetMouseButtonDown(0) && timeSinceShootBullet > bulletCooldown && !Input.GetKey(KeyCode.E))

        {
            audioEmitter.PlayOneShot(shooting_sound);
            if (normal_bullet)

            {
                GameObject bullet_Clone = Instantiate(normalbulletPrefab, spawner.position, this.transform.rotation);
                bullet_Clone.GetComponent<Normal_Ally_Bullet>().direction = this.transform.up;
                timeSinceShootBullet = 0.0f;
            }

            // This branch comes after the normal branch, so falling back to normal on the last
            // round fires nothing extra this frame. For example, 2 explosive rounds become 1, then
            // 0, at which point the selection and display switch back to normal.
            if (explosive_bullet && (explosive_bullets_ammount > 0))
            {
                GameObject bullet_Clone = Instantiate(explosivebulletPrefab, spawner.position, this.transform.rotation);
                bullet_Clone.GetComponent<Explosive_bullet>().direction = this.transform.up;
                explosive_bullets_ammount = explosive_bullets_ammount - 1;
                explosive_bullet_text.total_amount = explosive_bullets_ammount;
                explosive_bullet_text.Text(explosive_bullets_ammount);
                timeSinceShootBullet = 0.0f;
                if (explosive_bullets_ammount == 0)
                {
                    normal_bullet = true;
                    explosive_bullet = false;
                    bullet_type.Normal();
                }
            }

            if (piercing_bullet && (piercing_bullets_ammount > 0))
            {
                GameObject bullet_Clone = Instantiate(piercingbulletPrefab, spawner.position, this.transform.rotation);
                bullet_Clone.GetComponent<Piercing_bullet>().direction = this.transform.up;
                piercing_bullets_ammount = piercing_bullets_ammount - 1;
                piercing_bullet_text.total_amount = piercing_bullets_ammount;
                piercing_bullet_text.Text(piercing_bullets_ammount);
                timeSinceShootBullet = 0.0f;
                if (piercing_bullets_ammount == 0)
                {
                    normal_bullet = true;
                    piercing_bullet = false;
                    bullet_type.Normal();
                }
            }

        }
    }




}
