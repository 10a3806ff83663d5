/*
 * Plays the movement clip while any of W, A, S or D is held, replays it about every 6.1 seconds,
 * and stops it when all four keys are released. audios_number counts the clip that is playing, and
 * timer measures how long it has run.
 */
using UnityEngine;

public class Ally_Tank_Movement_Sound : MonoBehaviour
{
    private bool any_key_down;
    private int audios_number = 0;
    private float audio_cold_down = 6.1f;
    private float timer;
    public AudioSource audioEmitter;
    public AudioClip movement_sound;

    void Start()
    {
        audioEmitter = GetComponent<AudioSource>();
        audioEmitter.clip = movement_sound;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.S))
        {
            any_key_down = true;
        }
        else
        {
            any_key_down = false;
        }

        if (any_key_down && audios_number == 0)
        {
            Play();
        }
        else if (!any_key_down)
        {
            // This runs on every frame with no key held, so audios_number can go below 0. The
            // clamp at the end of Update sets it back to 0.
            Stop();
        }

        // While a key stays held, timer passes 6.1 after about 6.1 seconds. The count then drops
        // to 0, the clamp below resets timer, and the next frame calls Play again.
        if (audios_number > 0)
        {
            timer += Time.deltaTime;
            if (timer > audio_cold_down)
            {
                audios_number--;
            }
        }

        if (audios_number <= 0)
        {
            audios_number = 0;
            timer = 0f;
        }
    }

    void Play()
    {
        audios_number++;
        audioEmitter.Play();
    }

    void Stop()
    {
        audioEmitter.Stop();
        audios_number--;
    }
}
