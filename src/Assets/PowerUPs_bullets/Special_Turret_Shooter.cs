/*
 * Aims the turret at the mouse each frame. On a left click while E isn't held, it fires
 * bulletPrefab from spawner once bulletCooldown has passed, and gives the bullet the turret's up
 * vector as its direction.
 */
using UnityEngine;

public class Special_Turret_Shooter : MonoBehaviour
{
    public GameObject bulletPrefab;
    public float bulletCooldown = 1.75f;
    /// <summary>
    /// Starting above bulletCooldown lets the first click fire immediately.
    /// </summary>
    public float timeSinceShootBullet = 4f;
    public Transform specialPlayer;
    private Vector3 direction;
    public Transform spawner;
    // Update is called once per frame
    void Update()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        // z is left at 0, so the aim stays in the 2D plane whatever the camera's depth.
        direction = new Vector3(mousePos.x - transform.position.x, mousePos.y - transform.position.y);
        transform.up = direction;
        timeSinceShootBullet += Time.deltaTime;
        if (Input.GetMouseButtonDown(0) && timeSinceShootBullet > bulletCooldown && !Input.GetKey(KeyCode.E)) 
        {
            timeSinceShootBullet = 0f;
            GameObject bulletObject = Instantiate(bulletPrefab, spawner.position, transform.rotation);
            // Assumes bulletPrefab carries a Special_Tank_Bullet component.
            bulletObject.GetComponent<Special_Tank_Bullet>().direction = transform.up;
        } 
            
    }
    
    
}
