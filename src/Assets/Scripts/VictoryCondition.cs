/*
 * Counts how long the object found as "Player" stays within 10 units of this object on the x/y
 * plane while both enemies are destroyed, and loads the victory scene once that time passes 15
 * seconds. Whole seconds are shown on the slider, and leaving the area resets the count and hides
 * the capture canvas.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class VictoryCondition : MonoBehaviour
{
    private Transform player;
    private float timeInBase;
    public VictorySlider slider;
    public int MaxReload;
    public int ReloadTime;
    public GameObject canvasCapture;
    public GameObject enemy1;
    public GameObject enemy2;

    float conditionToWin = 15;

    void Start()
    {
        MaxReload = (int)conditionToWin;
        timeInBase = 0;
        player = GameObject.Find("Player").transform;
        ReloadTime = 0;
        slider.SetMaxReload(MaxReload);
        canvasCapture.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // This shows the count from the previous frame, because ReloadTime is only updated further
        // down.
        slider.SetReload(ReloadTime);

        Vector3 positionDifference = new Vector3(transform.position.x - player.position.x,
            transform.position.y - player.position.y, 0);

        if (positionDifference.magnitude < 10f)
        { 
            // This check runs before time is added, so the scene loads on the frame after the
            // count first goes above 15.
            if (timeInBase > conditionToWin)
            {
                SceneManager.LoadScene("TemporalVictoryScene");
            }
            // mientras no haya enemigos
            if (enemy1 == null && enemy2 == null)
            {
                timeInBase += Time.deltaTime;
                ReloadTime = (int)timeInBase;
            }

            canvasCapture.SetActive(true);
        }
        else
        {
            timeInBase = 0f;
            ReloadTime = 0;
            canvasCapture.SetActive(false);
        }

        

        

    }
}
