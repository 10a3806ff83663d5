using UnityEngine;
using UnityEngine.SceneManagement;

public class LoseCondition1 : MonoBehaviour
{
    public GameObject Player;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Unity's == null is also true for a destroyed object, so this fires once the player is
        // destroyed.
        if (Player == null)
        {
            SceneManager.LoadScene("Lose");
        }
    }
}
