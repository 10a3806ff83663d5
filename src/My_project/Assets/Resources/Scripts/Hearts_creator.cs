/*
 * Shows the second heart icon again when the player gains a life.
 */
using UnityEngine;
using UnityEngine.UI;

public class Hearts_creator : MonoBehaviour
{
    public Image heart2;
    public void Lives()
    {
        heart2.enabled = true;
    }
}
