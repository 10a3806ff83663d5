/*
 * Shows the player's health on a UI slider. MaxHealth sets the slider's top value and fills it,
 * and SetHealth moves it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ally_health_bar : MonoBehaviour
{

    public Slider slider;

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
