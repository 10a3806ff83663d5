using UnityEngine;

public class Power_ups_controller : MonoBehaviour
{
    public Explosive_bullet_text explosive_bullet;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Touching an object that carries Explosive_bullet_power_up adds explosive ammo.
    /// </summary>
    void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.GetComponent<Explosive_bullet_power_up>())
        {
            explosive_bullet.GetAmmo();
        }
        if (collision.gameObject.GetComponent<life>())
        {

        }
    }

}
