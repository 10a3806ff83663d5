// Stand-in for the Unity engine: AudioClip, AudioSource and Animator. Nothing is heard or drawn.
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public AudioClip lastPlayed;

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            lastPlayed = clip;
        }

        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip) => lastPlayed = clip;

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
        {
            var player = new GameObject("One shot audio");
            player.transform.position = position;
            var source = player.AddComponent<AudioSource>();
            source.clip = clip;
            source.Play();
            Destroy(player, clip == null ? 0f : clip.length);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public float speed { get; set; } = 1f;

        /// <summary>
        /// Any name is stored here without a warning, unlike Unity, which warns about a parameter
        /// that the controller lacks.
        /// </summary>
        public void SetBool(string name, bool value) => bools[name] = value;

        public bool GetBool(string name) => bools.TryGetValue(name, out var value) && value;
    }
}
