/*
 * A river trigger that counts how long a Player-tagged object stays inside and shows a countdown
 * from timerMax. It raises the player's drag while inside and destroys Player once the count
 * reaches timerMax. Leaving resets the count and hides both texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class River : MonoBehaviour
{
    float currentTimer;
    public int timerMax = 10;

    public GameObject Player;
    public Rigidbody2D playerRigidbody;
    public Text drownText;
    public Text youWillDrown;

    void Start()
    {
        drownText.gameObject.SetActive(false);
        youWillDrown.gameObject.SetActive(false);
        // playerRigidbody is found by the object name Player, separately from the Player field
        // that gets destroyed.
        playerRigidbody = GameObject.Find("Player").GetComponent<Rigidbody2D>();


    }

    void Update()
    {
        // currentTimer grows only in OnTriggerStay2D, so this fires only after timerMax seconds
        // spent inside without leaving.
        if (currentTimer >= timerMax)
        {
            Destroy(Player);
        }
    }

    void OnTriggerStay2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player")
        {
            currentTimer += Time.deltaTime;
            // The cast truncates, so with timerMax 10 and 3.7 seconds inside, the text shows 7.
            drownText.text = (timerMax - (int)currentTimer).ToString();
        }

    }


    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            currentTimer = 0;
            drownText.gameObject.SetActive(false);
            youWillDrown.gameObject.SetActive(false);
            playerRigidbody.drag = 2;
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            drownText.gameObject.SetActive(true);
            youWillDrown.gameObject.SetActive(true);
            drownText.text = timerMax.ToString();
         
            // Drag is 2.5 while in the water and goes back to 2 on exit.
            playerRigidbody.drag = 2.5f;
        }
        
    }

}
