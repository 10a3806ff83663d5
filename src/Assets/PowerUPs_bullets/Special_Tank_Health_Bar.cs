/*
 * Holds the tank's health slider and places it over the tank each frame. MaxHealth sets the range
 * and fills the bar, and SetHealth updates the value.
 */
using UnityEngine;
using UnityEngine.UI;
public class Special_Tank_Health_Bar : MonoBehaviour
{
    public Slider slider;
    public Transform tank;

    // Update is called once per frame
    void Update()
    {
        // Besides the 2.3-unit lift over the tank's x and y, the result adds a one-unit step in
        // the direction from the bar's previous position toward the tank, or nothing if the two
        // coincide.
        transform.position = (tank.position - transform.position).normalized + new Vector3(tank.position.x, tank.position.y, 0) + new Vector3(0f, 2.3f, 0f);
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
