/*
 * Each of the three level buttons loads its pre-level scene and records the choice in the static
 * levelCount. The retry button loads the level matching that number. Because levelCount is static,
 * it survives scene loads, so a retry button in a later scene reloads the last chosen level.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LevelSelect : MonoBehaviour
{
    public Button Ebro;
    public Button Dunkirk;
    public Button Alamein;
    public Button TryAgainButton;
    /// <summary>
    /// Defaults to 1, so retry before any choice loads Level_01; a value outside 1 to 3 makes retry
    /// load nothing.
    /// </summary>
    public static int levelCount = 1;
    void Start()
    {
        Ebro.onClick.AddListener(EbroClick);
        Dunkirk.onClick.AddListener(DunkirkClick);
        Alamein.onClick.AddListener(AlameinClick);
        TryAgainButton.onClick.AddListener(TryAgainClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void EbroClick()
    {
        SceneManager.LoadScene("PreLevel_01");
        // Setting this after LoadScene still takes effect, because LoadScene completes the load
        // only on the next frame.
        levelCount = 1;
    }
    void DunkirkClick()
    {
        SceneManager.LoadScene("PreLevel_02");
        levelCount = 2;
    }
    void AlameinClick()
    {
        SceneManager.LoadScene("PreLevel_03");
        levelCount = 3;
    }
    void TryAgainClick()
    {
        if (levelCount == 1)
        {
            SceneManager.LoadScene("Level_01");
        }
        if (levelCount == 2)
        {
            SceneManager.LoadScene("Level_02");
        }
        if (levelCount == 3)
        {
            SceneManager.LoadScene("Level_03");
        }
    }
}
