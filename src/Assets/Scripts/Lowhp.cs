/*
 * Pulses the alpha of a red RawImage between 0 and 1, reversing direction at each end, one step
 * per frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LowHP : MonoBehaviour
{   
     public RawImage back;
    bool increase;
    bool decrease;
    // Start is called before the first frame update
    void Start()
    {
        
        back.color = new Color32(255, 0, 0, 255);
        }

    // Update is called once per frame
    void Update()
    {
        if (back.color.a >= 1)
        {
            increase = false;
            decrease = true;
        }
        else if (back.color.a <= 0)
        {
            increase = true;
            decrease = false;
        }

        if (increase)
        {
            // Color32(0,0,0,1) converts to an alpha step of 1/255, so one fade takes about 255
            // frames and its speed depends on frame rate.
            back.color += new Color32(0, 0, 0, 1);
        }
        else if (decrease)
        {
            back.color -= new Color32(0, 0, 0, 1);
        }
    }
}
