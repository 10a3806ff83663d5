using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class HowToPlay : MonoBehaviour
{
    public Button HowToButton;
    // Start is called before the first frame update
    void Start()
    {
        // The target scene name must be listed in the build settings for LoadScene to find it.
        HowToButton.onClick.AddListener(HowToClick);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void HowToClick()
    {
        
        SceneManager.LoadScene("HowToPlay");
    }
}
