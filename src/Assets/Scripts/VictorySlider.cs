/*
 * Drives a UI Slider: SetMaxReload sets the range and fills the bar, and SetReload moves it to a
 * whole number.
 */
using UnityEngine;
using UnityEngine.UI;

public class VictorySlider : MonoBehaviour
{
    public Slider slider;

    public void SetMaxReload(int reload)
    {
        slider.maxValue = reload;
        
        slider.value = reload;
    }

    public void SetReload(int reload)
    {
        slider.value = reload;
    }

   

   
}
