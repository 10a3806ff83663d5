// Stand-in for the Unity engine: Time, advanced by Host.Frame.
namespace UnityEngine
{
    public static class Time
    {
        internal static double elapsed;

        public static float deltaTime { get; internal set; }

        public static float fixedDeltaTime => 0.02f;

        public static float time => (float)elapsed;

        public static float timeScale { get; set; } = 1f;
    }
}
