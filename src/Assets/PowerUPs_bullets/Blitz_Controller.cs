/*
 * Shows the Blitz_Available text only while blitzActive is set. On a right mouse click while set,
 * it spawns blitzDamageArea at the cursor's world position and clears the flag, so each activation
 * allows one area.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blitz_Controller : MonoBehaviour
{
    public GameObject blitzDamageArea;
    public Transform blitz;
    public bool blitzActive;
    public Text Blitz_Available;
    // Update is called once per frame
    void Update()
    {
        if (blitzActive == true)
        {
            Blitz_Available.gameObject.SetActive(true);
        }
        else
        { 
            Blitz_Available.gameObject.SetActive(false);
        }
        Vector3 mousePos = Input.mousePosition;
        // ScreenToWorldPoint needs a z distance from the camera; 5 is given here, and the
        // resulting z is then forced to 5 as well.
        mousePos.z = 5.0f;
        Vector3 spawnPos = Camera.main.ScreenToWorldPoint(mousePos);
        spawnPos.z = 5f;
        if (blitzActive == true)
        {
            if (Input.GetMouseButtonDown(1))
            {
                Instantiate(blitzDamageArea, spawnPos, blitz.rotation);
                blitzActive = false;
            }
        }
    }
}
