using UnityEngine;
using UnityEngine.SceneManagement;

public class TemporalLose : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // L loads the Lose scene on any frame the key is held.
        if (Input.GetKey(KeyCode.L))
        {
            SceneManager.LoadScene("Lose");
        }
    }
}
