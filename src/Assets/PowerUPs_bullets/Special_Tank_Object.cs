/*
 * A pickup that spins at 12 degrees per second and pulses by 0.0005 scale per frame. When a
 * Player-tagged object touches it, it sets that object's PlayerControler.specialActive and
 * destroys itself.
 */
using UnityEngine;

public class Special_Tank_Object : MonoBehaviour
{
    float angle;
    float timeCounter;
    // Update is called once per frame
    void Update()
    {
        // Grow and Shrink cancel out here; the net change comes from the timed calls below,
        // shrinking for the first second and growing for the next.
        Grow();
        Shrink();
        timeCounter += Time.deltaTime;
        angle = angle + Time.deltaTime * 12;
        transform.rotation = Quaternion.Euler(0, 0, angle);
        if (timeCounter <= 1)
        {
            Shrink();
        }
        if (timeCounter > 1 && timeCounter <= 2)
        {
            Grow();
        }
        if (timeCounter > 2)
        {
            timeCounter = 0;
        }
    }
    void Grow()
    {
        transform.localScale += new Vector3(.0005f, .0005f, 0);
    }
    void Shrink()
    {
        transform.localScale -= new Vector3(.0005f, .0005f, 0);
    }
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // Assumes the Player-tagged object carries a PlayerControler component.
            collision.gameObject.GetComponent<PlayerControler>().specialActive = true;
            Destroy(gameObject);
        }
        
    }
}
