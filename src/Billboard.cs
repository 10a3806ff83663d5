using UnityEngine;

public class Billboard : MonoBehaviour
{
    public Transform camera;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // LateUpdate runs after Update, so this world-up facing overrides any rotation set earlier
        // in the frame.
        transform.up = new Vector3(0f, 1f, 0f);
    }
}
