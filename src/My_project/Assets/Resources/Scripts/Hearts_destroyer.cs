/*
 * Hides the heart icon for the life being lost. A value of 2 hides heart2, a value of 1 hides
 * heart1, and any other value changes nothing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hearts_destroyer : MonoBehaviour
{
    public Image heart1;
    public Image heart2;

    public void Lives(int lives)
    {

        if (lives == 2)
        {
            heart2.enabled = false;
        }
        if (lives == 1)
        {
            heart1.enabled = false;
        }



    }

}
