using UnityEngine;
using UnityEngine.UI;

public class Pause : MonoBehaviour
{
    public Button resume;
    public GameObject canvasPause;
    // Start is called before the first frame update
    void Start()
    {
        resume.onClick.AddListener(resumeClick);
        canvasPause.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true on every frame the key is held; only the button resumes.
        if (Input.GetKey(KeyCode.Escape))
        {
            // A time scale of 0 stops deltaTime-based movement, but Update keeps running.
            Time.timeScale = 0;
            canvasPause.SetActive(true);
        }
    }

    private void resumeClick()
    {
        canvasPause.SetActive(false);
        Time.timeScale = 1f;
    }
}
