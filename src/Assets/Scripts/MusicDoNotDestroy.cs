/*
 * Keeps one menu music object alive across scene loads while it plays the menu clip, and destroys
 * it once one of the listed level, pre-level or result scenes becomes active.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MusicDoNotDestroy : MonoBehaviour
{
    public AudioClip MenuBackMusic;
    public AudioClip Shotgun_Shot07;
    private AudioSource audioEmitter;
    // Start is called before the first frame update
    void Start()
    {
        audioEmitter = GetComponent<AudioSource>();
        audioEmitter.clip = MenuBackMusic;
        audioEmitter.Play();
    }

    // Update is called once per frame
    void Update()
    {
        Scene scene = SceneManager.GetActiveScene();
        // Checked every frame, so the music ends on the first frame such a scene is active.
        if (scene.name == "Level_01" || scene.name == "Level_02" || scene.name == "Level_03" || scene.name == "PreLevel_01" ||
        scene.name == "PreLevel_02" || scene.name == "PreLevel_03" || scene.name == "Lose" || scene.name == "TemporalVictoryScene")
        {
            Destroy(gameObject);
        }
    }

    void Awake()
    {
        // More than one MenuMusic-tagged object means an earlier copy survived a load. This new
        // one is removed and returns before DontDestroyOnLoad, so the earlier one keeps playing.
        if (GameObject.FindGameObjectsWithTag("MenuMusic").Length > 1)
        {
            Destroy(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
    }
}
