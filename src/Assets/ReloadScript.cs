/*
 * Wraps the reload bar's Slider: SetMaxReload sets the range top and fills the bar, and SetReload
 * sets the current value.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReloadScript : MonoBehaviour
{
    public Slider slider;

    public void SetMaxReload(float reload)
    {
        slider.maxValue = reload;
        slider.value = reload;
    }

    public void SetReload(float reload)
    {
        slider.value = reload;
    }
}
