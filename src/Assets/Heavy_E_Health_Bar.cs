/*
 * Keeps a slider floating above the tank and gives the health script setters for its range and its
 * current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Heavy_E_Health_Bar : MonoBehaviour
{
    public Transform tank;
    public Slider slider;

    void Update(){
        // The position is the tank's x,y raised by 2.3, plus a unit offset from the bar toward the
        // tank. The resulting z comes from that offset alone.
        transform.position = Vector3.Normalize(tank.position - transform.position) + new Vector3(tank.position.x,tank.position.y,0) + new Vector3(0, 2.3f, 0);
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
