using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Quit : MonoBehaviour
{
    public Button quitGame;
    // Start is called before the first frame update
    void Start()
    {
        quitGame.onClick.AddListener(quitClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void quitClick()
    {
        // Ignored when running in the Unity editor. It only closes a built player.
        Application.Quit();
    }
}
