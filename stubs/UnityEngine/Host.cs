// Stand-in for the Unity engine: the host's controls. What Unity's player, its scene files and its input
// devices do: the world of objects, the frame loop, prefabs, held keys, clicks and the mouse.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        static readonly Dictionary<Object, double> destroys = new Dictionary<Object, double>(ReferenceEqualityComparer.Instance);
        internal static bool inFrame;

        // An empty world: no objects, time 0, timeScale 1, no input, no active scene name.
        public static void Reset()
        {
            foreach (var go in scene)
                go.destroyed = true;
            scene.Clear();
            destroys.Clear();
            Physics2D.Reset();
            Time.elapsed = 0;
            Time.deltaTime = 0f;
            Time.timeScale = 1f;
            Input.held.Clear();
            Input.pressed.Clear();
            Input.clicks.Clear();
            Input.mousePosition = new Vector3();
            SceneManager.active = "";
            SceneManager.requested = null;
            inFrame = false;
        }

        // A GameObject outside the scene (an asset): no messages, not found, no physics, kept across loads.
        public static GameObject Prefab(string name)
        {
            var go = new GameObject(name) { prefab = true };
            scene.Remove(go);
            return go;
        }

        public static void Hold(KeyCode key)
        {
            if (Input.held.Add(key))
                Input.pressed.Add(key);
        }

        public static void Release(KeyCode key) => Input.held.Remove(key);

        public static void Click(int button) => Input.clicks.Add(button);

        public static void Point(Vector3 screenPosition) => Input.mousePosition = screenPosition;

        public static void Run(float seconds)
        {
            for (var frames = (int)System.Math.Round(seconds / 0.02f); frames > 0; frames--)
                Frame();
        }

        public static void Frame(float seconds = 0.02f)
        {
            inFrame = true;
            Time.deltaTime = seconds * Time.timeScale;
            Time.elapsed += Time.deltaTime;
            foreach (var script in Scripts().Where(s => !s.started).ToArray())
            {
                if (script.running)
                {
                    script.started = true;
                    script.Send("Start");
                }
            }
            // No physics step while the game is paused.
            if (Time.deltaTime > 0)
            {
                // Bodies move one deltaTime step per frame here and FixedUpdate is never sent,
                // while Unity moves them in fixed steps of fixedDeltaTime, sometimes several or
                // none in a frame, and sends FixedUpdate before each.
                foreach (var body in scene.Where(go => go.inScene && go.active).SelectMany(go => go.components.OfType<Rigidbody2D>()).ToArray())
                    body.Step();
                Physics2D.Step();
            }
            foreach (var message in new[] { "Update", "LateUpdate" })
            {
                foreach (var script in Scripts().Where(s => s.started).ToArray())
                {
                    if (script.running)
                        script.Send(message);
                }
            }
            foreach (var due in destroys.Where(d => d.Value <= Time.elapsed + 1e-6).Select(d => d.Key).ToArray())
            {
                destroys.Remove(due);
                Remove(due);
            }
            inFrame = false;
            if (SceneManager.requested != null)
                LoadRequestedScene();
            Input.pressed.Clear();
            Input.clicks.Clear();
        }

        static IEnumerable<MonoBehaviour> Scripts() => scene.ToArray().SelectMany(go => go.components.OfType<MonoBehaviour>()).Where(s => s.running);

        // A message to every script of a live, active object in the scene.
        internal static void Send(GameObject go, string message, object argument)
        {
            if (!go.inScene || !go.active)
                return;
            foreach (var script in go.components.OfType<MonoBehaviour>().ToArray())
                script.Send(message, argument);
        }

        internal static void RequestDestroy(Object obj, float seconds)
        {
            var due = Time.elapsed + seconds;
            if (!destroys.TryGetValue(obj, out var earlier) || due < earlier)
                destroys[obj] = due;
        }

        static void Remove(Object obj)
        {
            obj.destroyed = true;
            if (obj is Component component)
                component.owner.components.Remove(component);
            else if (obj is GameObject go)
                scene.Remove(go);
        }

        internal static void LoadRequestedScene()
        {
            foreach (var go in scene.Where(go => !go.kept).ToArray())
                Remove(go);
            SceneManager.active = SceneManager.requested;
            SceneManager.requested = null;
        }
    }
}
