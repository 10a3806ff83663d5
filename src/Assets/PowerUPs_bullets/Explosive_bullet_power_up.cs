using UnityEngine;

public class Explosive_bullet_power_up : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    /// <summary>
    /// Only an object with a PlayerControler consumes the pickup. Other triggers leave it in place.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        //destroys this game object on collision
        if (collision.gameObject.GetComponent<PlayerControler>())
        {
            Destroy(gameObject);
        }
    }
}
