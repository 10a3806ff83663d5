/*
 * Each frame, turns this object about its z axis to point from its screen position toward the
 * mouse cursor.
 */
using UnityEngine;

public class TurretRotation : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Canon follow Mouse pos
        Vector3 cannonPos;
        cannonPos = Input.mousePosition;
        cannonPos.z = 5.23f;
        Vector3 objPos;
        objPos = Camera.main.WorldToScreenPoint(transform.position);
        cannonPos.x = cannonPos.x - objPos.x;
        cannonPos.y = cannonPos.y - objPos.y;
        // Atan2 of the pixel offset gives degrees from the right-pointing x axis; a cursor
        // straight above yields 90.
        float angle = Mathf.Atan2(cannonPos.y, cannonPos.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
    }
}
