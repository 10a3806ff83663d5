/*
 * Each frame, counts how many of the ten enemy references are null, meaning unassigned or
 * destroyed. It shows how many remain and loads the victory scene when all ten are gone.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ThirdVictoryCondition : MonoBehaviour
{
    public GameObject enemy1;
    public GameObject enemy2;
    public GameObject enemy3;
    public GameObject enemy4;
    public GameObject enemy5;
    public GameObject enemy6;
    public GameObject enemy7;
    public GameObject enemy8;
    public GameObject enemy9;
    public GameObject enemy10;
    public Text enemyText;
    int enemyCounter;
    // Start is called before the first frame update
    void Start()
    {
        enemyCounter = 10;
    }

    // Update is called once per frame
    void Update()
    {
        // The count is rebuilt from zero each frame, so it reflects the current state rather than
        // accumulating.
        enemyCounter = 0;
        if (enemy1 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy2 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy3 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy4 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy5 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy6 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy7 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy8 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy9 == null)
        {
            enemyCounter = enemyCounter + 1;
        }
        if (enemy10 == null)
        {
            enemyCounter = enemyCounter + 1;
        }

        // For example, with 7 enemies destroyed the text shows 3.
        enemyText.text = (10-enemyCounter).ToString();
        // An unassigned enemy slot counts as destroyed, so a level with fewer than ten enemies set
        // can still reach 10.
        if (enemyCounter == 10)
        {
            SceneManager.LoadScene("TemporalVictoryScene");
        }
    }
}
