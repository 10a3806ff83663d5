/*
 * Keeps the camera at a fixed offset from the player, or from the special object once the player
 * is inactive. The x and y positions are clamped to the margins.
 */
using UnityEngine;

public class CameraControler : MonoBehaviour
{
    public Vector2 horizontalMargin;
    public Vector2 verticalMargin;

    Vector3 vectorToPlayer;
    public GameObject player;

    Vector3 vectorToSpecial;
    public GameObject special;

    // Start is called before the first frame update
    void Start()
    {
        this.transform.position = player.transform.position + new Vector3(0, 0, -15);
        vectorToPlayer = this.transform.position - player.transform.position;
        // Both offsets are measured from the player, so each one is (0, 0, -15), and the camera
        // sits 15 units back on z.
        vectorToSpecial = this.transform.position - player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        if (player.activeInHierarchy == true)
        {
            Vector3 newPosition = player.transform.position + vectorToPlayer;
            // Each margin holds (min, max). For example, with horizontalMargin set to (-10, 40), a
            // player at x 50 puts the camera at x 40.
            newPosition.x = Mathf.Clamp(newPosition.x, horizontalMargin.x, horizontalMargin.y);
            newPosition.y = Mathf.Clamp(newPosition.y, verticalMargin.x, verticalMargin.y);
            this.transform.position = newPosition;
        }
        else if (player.activeInHierarchy == false)
        {

            Vector3 newPosition = special.transform.position + vectorToSpecial;
            newPosition.x = Mathf.Clamp(newPosition.x, horizontalMargin.x, horizontalMargin.y);
            newPosition.y = Mathf.Clamp(newPosition.y, verticalMargin.x, verticalMargin.y);
            this.transform.position = newPosition;
        }



    }
}
