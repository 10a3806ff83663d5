using UnityEngine;

public class Explosion_Sound : MonoBehaviour
{

    public AudioSource audioEmitter;
    public AudioClip explosion_sound;

    // Start is called before the first frame update
    void Start()
    {
        audioEmitter = GetComponent<AudioSource>();
        // PlayClipAtPoint plays on a temporary source at this position, so the sound outlives this
        // object.
        AudioSource.PlayClipAtPoint(explosion_sound, transform.position);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
