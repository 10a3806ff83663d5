/*
 * Drives the medium turret's reload slider. Both timers rise every frame and are shown on the bar.
 * A click or an ammo switch resets them to zero under the same conditions MediumTurretShooter uses
 * to act, except that MaxReload takes the place of the shooter's bulletCooldown.
 */
using UnityEngine;

public class MediumPlayerReload : MonoBehaviour
{
    public float timeSinceShootBullet;
    public float MaxReload;
    public float ReloadTime;
    public ReloadScript reloadBar;
    public MediumTurretShooter shooter;
    public Explosive_bullet_text explosive_bullet;
    public Piercing_bullet_text piercing_bullet;

    // Start is called before the first frame update
    void Start()
    {
        // Starting at MaxReload shows the bar full and lets the first click count right away.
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

        // Holding E blocks the reset, as the shooter does not fire while E is held.
        if (Input.GetMouseButtonDown(0) && timeSinceShootBullet > MaxReload && !Input.GetKey(KeyCode.E)) 
        {
            
            timeSinceShootBullet = 0f;
            ReloadTime = 0f;
        }

        // Reads the shooter's current type flags, so pressing the key of the type already selected
        // leaves the bar alone.
        if(Input.GetKeyDown(KeyCode.Alpha1) && !shooter.normal_bullet){
            timeSinceShootBullet = 0;
            ReloadTime = 0f;

            reloadBar.SetReload(0);
        }

        // Switching to a type with no ammo also leaves the bar alone, matching the shooter's own
        // ammo check.
        if(Input.GetKeyDown(KeyCode.Alpha2) && explosive_bullet.total_amount > 0 && !shooter.explosive_bullet){
            timeSinceShootBullet = 0;
            ReloadTime = 0f;

            reloadBar.SetReload(0);
        }

        if(Input.GetKeyDown(KeyCode.Alpha3) && piercing_bullet.total_amount > 0 && !shooter.piercing_bullet){
            timeSinceShootBullet = 0;
            ReloadTime = 0f;

            reloadBar.SetReload(0);
        }
    }
}
