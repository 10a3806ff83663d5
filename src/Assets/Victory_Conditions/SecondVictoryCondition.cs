/*
 * Counts down from StartingTime, showing the whole seconds left, and destroys doortile once half
 * the time has passed. After the countdown reaches zero, a Player-tagged object in this trigger
 * loads the victory scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class SecondVictoryCondition : MonoBehaviour
{
    public float currentTime;
    public float showingTime;
    public float StartingTime = 100f;
    public GameObject doortile;
    public Text timeLeft;
    public Text zero;

    // Start is called before the first frame update
    void Start()
    {
        currentTime= StartingTime;
        timeLeft.gameObject.SetActive(true);
        zero.gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // showingTime counts up for the display and currentTime counts down for the rules; both
        // move by the same deltaTime.
        showingTime = showingTime + Time.deltaTime;
        currentTime = currentTime - Time.deltaTime;
        if (showingTime>=StartingTime)
        {
            timeLeft.gameObject.SetActive(false);
            zero.gameObject.SetActive(true);
        }
        // With StartingTime 100 and 37.6 seconds elapsed, the cast gives 100 - 37 = 63.
        timeLeft.text = (StartingTime - (int) showingTime).ToString();
        // With StartingTime 100, currentTime falls below 50 after 50 seconds.
        if (currentTime < StartingTime / 2)
        {
            Destroy(doortile);
        }
    }
    void OnTriggerStay2D (Collider2D col)
    {
        if ((currentTime <= 0) && col.gameObject.tag == "Player")
        { 
            SceneManager.LoadScene("TemporalVictoryScene");
        }
    }
}
