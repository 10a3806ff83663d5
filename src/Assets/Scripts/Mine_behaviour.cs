/*
 * Animates a mine according to the player's distance and explodes it when the Player-tagged object
 * enters its trigger.
 */
using UnityEngine;

public class Mine_behaviour : MonoBehaviour
{
    public Transform player;
    private Animator animator;
    public GameObject explosion;

    // Start is called before the first frame update
    void Start()
    {
        animator = GetComponent<Animator>();
        animator.speed = 0.6f;
    }

    // Update is called once per frame
    void Update()
    {
        float ply_distance = new Vector3(player.position.x - transform.position.x, player.position.y - transform.position.y, 0).magnitude;

        // Within 2.5 units the animation runs at 0.85, otherwise at 0.3; the 0.6 set in Start is
        // replaced on the first Update.
        if (ply_distance <= (2.5f))
        {
            animator.speed = 0.85f;
        }
        else
        {
            animator.speed = 0.3f;
        }
        // The active animation plays within 8 units and idle beyond that.
        if (ply_distance <= 8f)
        {
            animator.SetBool("isIdle", false);
            animator.SetBool("isActive", true);
        }
        else
        {
            animator.SetBool("isActive", false);
            animator.SetBool("isIdle", true);
        }
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.gameObject.tag == "Player")
        {
            // The explosion is spawned at the mine's position before the mine removes itself.
            Instantiate(explosion, transform.position, Quaternion.identity);
            Destroy(gameObject);
        }
    }
}
