using UnityEngine;

public class Special_Tank_Object : MonoBehaviour
{
    float x;
    float timeCounter;
    // Update is called once per frame
    void Update()
    {
        Flip();
        Shrink();
        timeCounter += Time.deltaTime;
        x = x + Time.deltaTime * 12;
        transform.rotation = Quaternion.Euler(0, 0, x);
        if (timeCounter <= 1)
        {
            Shrink();
        }
        if (timeCounter > 1 && timeCounter <= 2)
        {
            Flip();
        }
        if (timeCounter > 2)
        {
            timeCounter = 0;
        }
    }
    void Flip()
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
            collision.gameObject.GetComponent<PlayerControler>().specialActive = true;
            Destroy(gameObject);
        }
        
    }
}
