/*
 * A pickup that pulses by 0.005 scale per frame, shrinking for two seconds and then growing for
 * two. It destroys itself when an object with PlayerControler enters its trigger.
 */
using UnityEngine;

public class life : MonoBehaviour
{
    float timeCounter;
    // Update is called once per frame
    void Update()
    {
        // These two calls cancel; only the timed calls below change the scale.
        Grow();
        Shrink();
        timeCounter += Time.deltaTime;
        if (timeCounter <= 2)
        {
            Shrink();
        }
        if (timeCounter > 2 && timeCounter <= 4)
        {
            Grow();
        }
        if (timeCounter > 4)
        {
            timeCounter = 0;
        }
    }
    void Grow()
    {
        transform.localScale += new Vector3(.005f, .005f, 0);
    }
    void Shrink()
    {
        transform.localScale -= new Vector3(.005f, .005f, 0);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.GetComponent<PlayerControler>())
        {
            Destroy(gameObject);
        }
        
    }
}
