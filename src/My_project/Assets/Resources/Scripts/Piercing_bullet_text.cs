/*
 * Holds the piercing ammo count shared with the turret shooters and shows it on a Text label.
 * GetAmmo adds 2 to 4, because Random.Range with ints excludes its upper bound.
 */
using UnityEngine;
using UnityEngine.UI;

public class Piercing_bullet_text : MonoBehaviour
{
    public Text piercing_bullets;
    public int total_amount;

    // Start is called before the first frame update
    void Start()
    {
        piercing_bullets = GetComponent<Text>();
        Text(total_amount);
    }

    public void GetAmmo()
    {
        total_amount = total_amount + Random.Range(2, 5);
        Text(total_amount);
    }

    public void Text(int total)
    {
        piercing_bullets.text = "Piercing bullets: " + total.ToString();
    }
}
