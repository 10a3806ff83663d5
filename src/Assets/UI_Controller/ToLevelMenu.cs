using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ToLevelMenu : MonoBehaviour
{
    public Button levelMenu;
    // Start is called before the first frame update
    void Start()
    {
        // The target scene name must be listed in the build settings for LoadScene to find it.
        levelMenu.onClick.AddListener(levelMenuClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void levelMenuClick()
    {
        SceneManager.LoadScene("LevelSelect");
    }
}
