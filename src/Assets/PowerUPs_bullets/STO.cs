/*
 * Puts this object on the player's position and rotation each frame. While the player is inactive,
 * it moves to specialPlayer's position instead, but still copies the inactive player's rotation.
 */
using UnityEngine;

public class STO : MonoBehaviour
{
    public GameObject player;
    public GameObject specialPlayer;
    // Update is called once per frame
    void Update()
    {
        transform.position = player.transform.position;
        transform.rotation = player.transform.rotation;
        if (player.activeInHierarchy == false)
        {
            // Overrides the position set above; the rotation copied from player is kept.
            transform.position = specialPlayer.transform.position;
        }
       
    }
}
