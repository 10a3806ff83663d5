/*
 * Keeps a slider health bar floating above a tank and sets its range and value for the damage
 * script.
 */
using UnityEngine;
using UnityEngine.UI;


public class Light_enemy_health_bar : MonoBehaviour
{
    public Slider slider;
    public Transform tank;

    // Update is called once per frame
    void Update()
    {
        // Places the bar 2.3 units above the tank's XY position, plus a one-unit step in the
        // direction from the bar's previous position toward the tank.
        transform.position = Vector3.Normalize(tank.position - transform.position) + new Vector3(tank.position.x, tank.position.y, 0f) + new Vector3(0f, 2.3f, 0f);
    }

    public void MaxHealth(int max_health)
    {
        slider.maxValue = max_health;
        slider.value = max_health;
    }

    public void SetHealth(int health)
    {
        slider.value = health;
    }
}
