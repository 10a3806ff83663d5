/*
 * Drives the reload bar for the light turret and keeps timers that run in parallel with
 * LightTurretShooter. Each frame it advances them and sends ReloadTime to the bar, and it restarts
 * them on any click or bullet switch the shooter would accept. The click test uses MaxReload while
 * the shooter uses bulletCooldown, so the bar matches real readiness only when the two values are
 * equal.
 */
using UnityEngine;
using UnityEngine.UI;

public class LightPlayerReload : MonoBehaviour

{
    public float timeSinceShootBullet = 0f;
    public float MaxReload;
    public float ReloadTime = 0f;
    public ReloadScript reloadBar;
    public LightTurretShooter shooter;
    public Explosive_bullet_text explosive_bullet;
    public Piercing_bullet_text piercing_bullet;


    // Start is called before the first frame update
    void Start()
    {
        timeSinceShootBullet = MaxReload;
        ReloadTime = MaxReload;
        reloadBar.SetMaxReload(MaxReload);
    }

    // Update is called once per frame
    void Update()
    {
        timeSinceShootBullet += Time.deltaTime;
        ReloadTime += Time.deltaTime;
        reloadBar.SetReload(ReloadTime);

        if (Input.GetMouseButtonDown(0) && timeSinceShootBullet > MaxReload && !Input.GetKey(KeyCode.E))
        {
            timeSinceShootBullet = 0f;
            ReloadTime = 0f;
        }

        // These three switch checks mirror the shooter's, including its reads of the shooter's
        // flags and ammo counts, so any accepted switch empties the bar.
        if (Input.GetKeyDown(KeyCode.Alpha1) && shooter.normal_bullet == false)
        {
            timeSinceShootBullet = 0f;
            ReloadTime = 0f;
            reloadBar.SetReload(0);
        }

        if (Input.GetKeyDown(KeyCode.Alpha2) && explosive_bullet.total_amount > 0 && shooter.explosive_bullet == false)
        {
            timeSinceShootBullet = 0f;
            ReloadTime = 0f;
            reloadBar.SetReload(0);
        }

        if (Input.GetKeyDown(KeyCode.Alpha3) && piercing_bullet.total_amount > 0 && shooter.piercing_bullet == false)
        {
            timeSinceShootBullet = 0f;
            ReloadTime = 0f;
            reloadBar.SetReload(0);
        }
    }

}
