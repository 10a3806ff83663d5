/*
 * Keeps a slider floating above the car and gives the damage script setters for its range and its
 * current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Car_bomb_health_bar : MonoBehaviour
{
    public Slider slider;
    public Transform car;

    void Update(){
        // The position is the car's x,y raised by 2.3, plus a unit-length offset pointing from the
        // bar toward the car. The resulting z comes only from that offset.
        transform.position = Vector3.Normalize(car.position - transform.position) + new Vector3(car.position.x,car.position.y,0) + new Vector3(0, 2.3f, 0);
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
