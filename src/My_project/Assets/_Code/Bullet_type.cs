/*
 * Shows which bullet the turret has selected, as a label naming it and exactly one of three icons
 * enabled. The shooters call Normal, Explosive or Piercing whenever the selection changes. This
 * includes the fall-back to Normal when special ammo runs out.
 */
using UnityEngine;
using UnityEngine.UI;

public class Bullet_type : MonoBehaviour
{
    public Text bullet_type;
    public Image normal_bullet, explosive_bullet, piercing_bullet;

    // Start is called before the first frame update
    void Start()
    {
        // This is the same state as Normal, so the display starts on the normal bullet and matches
        // the shooters' starting flags.
        bullet_type.text = "Current bullet:" + "\n" + "Normal bullet";
        normal_bullet.enabled = true;
        explosive_bullet.enabled = false;
        piercing_bullet.enabled = false;
    }

    public void Normal()
    {
        bullet_type.text = "Current bullet:" + "\n" + "Normal bullet";
        normal_bullet.enabled = true;
        explosive_bullet.enabled = false;
        piercing_bullet.enabled = false;
    }
    public void Explosive()
    {
        bullet_type.text = "Current bullet:" + "\n" + "Explosive bullet";
        normal_bullet.enabled = false;
        explosive_bullet.enabled = true;
        piercing_bullet.enabled = false;
    }

    public void Piercing()
    {
        bullet_type.text = "Current bullet:" + "\n" + "Piercing bullet";
        normal_bullet.enabled = false;
        explosive_bullet.enabled = false;
        piercing_bullet.enabled = true;
    }
}
