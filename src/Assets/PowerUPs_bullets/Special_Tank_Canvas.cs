using UnityEngine;
using UnityEngine.UI;

public class Special_Tank_Canvas : MonoBehaviour
{
    public Text SpecialTank;
    // Start is called before the first frame update
    void Start()
    {
        // The \n splits the label over two lines.
        SpecialTank.text = "Special tank\n unavailable";
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
