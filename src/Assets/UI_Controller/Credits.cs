using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class Credits : MonoBehaviour
{
    public Button quitGame;
    // Start is called before the first frame update
    void Start()
    {
        // This listener on the quitGame button opens the Credits scene.
        quitGame.onClick.AddListener(creditsClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void creditsClick()
    {
        
        SceneManager.LoadScene("Credits");
    }
}
