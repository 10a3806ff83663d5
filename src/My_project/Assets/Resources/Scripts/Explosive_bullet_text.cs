/*
 * Holds the explosive ammo count, which the turret shooters read and decrement, and shows it on a
 * Text label. Call Text after any change to total_amount so the label is refreshed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Explosive_bullet_text : MonoBehaviour
{
    public Text explosive_bullets;
    public int total_amount;

    // Start is called before the first frame update
    void Start()
    {
        explosive_bullets = GetComponent<Text>();
        Text(total_amount);
    }

    public void GetAmmo()
    {
        // Random.Range with ints excludes its upper bound, so a pickup adds 2 to 4.
        total_amount = total_amount + Random.Range(2, 5);
        Text(total_amount);
    }

    public void Text(int total)
    {
        explosive_bullets.text = "Explosive bullets: " + total.ToString();
    }
}
