// Stand-in for the Unity engine: Application and Debug.
using System;

namespace UnityEngine
{
    public static class Application
    {
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
