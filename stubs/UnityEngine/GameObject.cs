// Stand-in for the Unity engine: GameObject, with its components, activity, tag and the scene look-ups.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public sealed class GameObject : Object
    {
        string objectName;
        internal List<Component> components = new List<Component>();
        internal bool active = true;
        internal bool prefab;
        internal bool kept;

        public GameObject(string name)
        {
            objectName = name;
            Attach(new Transform());
            Host.scene.Add(this);
        }

        public override string name { get => objectName; set => objectName = value; }

        /// <summary>
        /// Any string is accepted here, whereas Unity throws for a tag the project does not define.
        /// </summary>
        public string tag { get; set; } = "Untagged";

        public Transform transform => (Transform)components[0];

        public bool activeSelf => active;

        /// <summary>
        /// Parents are ignored here, while in Unity an inactive parent makes its child inactive in
        /// the hierarchy.
        /// </summary>
        public bool activeInHierarchy => active;

        internal bool inScene => alive && !prefab;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = Attach(new T());
            if (active && !prefab && component is MonoBehaviour script)
                script.WakeUp();
            return component;
        }

        T Attach<T>(T component) where T : Component
        {
            component.owner = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value)
        {
            active = value;
            if (value && !prefab)
                Wake();
        }

        internal void Wake()
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToArray())
                script.WakeUp();
        }

        public static GameObject Find(string name) => Host.scene.FirstOrDefault(go => go.active && go.inScene && go.name == name);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(go => go.inScene && go.active && go.tag == tag).ToArray();
    }
}
