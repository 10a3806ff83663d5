using UnityEngine;

public class Explosion_Destroyer : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Repeated every frame; the first scheduled destroy, 1.35 s after spawn, takes effect.
        Destroy(gameObject, 1.35f);
    }
}
