using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GoBack : MonoBehaviour
{
    public Button back;
    // Start is called before the first frame update
    void Start()
    {
        // The target scene name must be listed in the build settings for LoadScene to find it.
        back.onClick.AddListener(backClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void backClick()
    {
        SceneManager.LoadScene("Intro_Scene");
        // timeScale is global and persists across scene loads, so it is set back to normal speed
        // here.
        Time.timeScale = 1;
    }
    
}
