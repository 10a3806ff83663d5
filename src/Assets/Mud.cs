using UnityEngine;

/// <summary>
/// Drag is assigned, not scaled, so overlapping mud areas do not stack; leaving one sets it to 2.
/// </summary>
public class Mud : MonoBehaviour
{

    public Rigidbody2D playerRigidbody;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object named exactly "Player" with a Rigidbody2D when Start runs.
        playerRigidbody = GameObject.Find("Player").GetComponent<Rigidbody2D>();
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            playerRigidbody.drag = 4f;
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            playerRigidbody.drag = 2f;
        }
    }
}
