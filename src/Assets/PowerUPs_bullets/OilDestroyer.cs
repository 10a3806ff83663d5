using UnityEngine;

public class OilDestroyer : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D collision)
    {
        //destroys this game object on collision
        if (collision.gameObject.GetComponent<PlayerControler>())
        {
            Destroy(gameObject);
        }
    }
}
