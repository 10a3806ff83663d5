// Stand-in for the Unity engine: Object, with Unity's null semantics, Destroy, Instantiate and DontDestroyOnLoad.
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;

        public virtual string name { get; set; }

        internal virtual bool alive => !destroyed;

        static bool IsNull(Object o) => ReferenceEquals(o, null) || !o.alive;

        public static bool operator ==(Object a, Object b) => IsNull(a) || IsNull(b) ? IsNull(a) && IsNull(b) : ReferenceEquals(a, b);

        public static bool operator !=(Object a, Object b) => !(a == b);

        public static implicit operator bool(Object o) => !IsNull(o);

        public override bool Equals(object other) => ReferenceEquals(this, other);

        public override int GetHashCode() => base.GetHashCode();

        internal Object CloneShallow() => (Object)MemberwiseClone();

        public static void Destroy(Object obj) => Host.RequestDestroy(obj, 0f);

        public static void Destroy(Object obj, float t) => Host.RequestDestroy(obj, t);

        public static void DontDestroyOnLoad(Object target)
        {
            var go = target as GameObject ?? (target as Component)?.gameObject;
            // Any object is marked here, while Unity keeps only root objects this way and warns
            // for one with a parent.
            go.kept = true;
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var clone = (GameObject)original.CloneShallow();
            clone.name = original.name + "(Clone)";
            clone.destroyed = false;
            clone.prefab = false;
            clone.kept = false;
            clone.active = true;
            clone.components = new List<Component>();
            foreach (var c in original.components)
            {
                // Every field, serialized or not, is copied as it stands and lists or arrays are
                // shared, while Unity copies only serialized fields and gives the clone its own
                // lists and arrays.
                var copy = (Component)c.CloneShallow();
                copy.destroyed = false;
                if (copy is MonoBehaviour m)
                    m.awoken = m.started = false;
                clone.components.Add(copy);
            }
            foreach (var copy in clone.components)
                Remap(copy, original, clone);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            Host.scene.Add(clone);
            clone.Wake();
            return clone;
        }

        // A field that referred to the original GameObject or one of its components now refers to the clone's.
        static void Remap(Component copy, GameObject original, GameObject clone)
        {
            for (var type = copy.GetType(); type != typeof(Object); type = type.BaseType)
            {
                foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    var value = field.GetValue(copy);
                    if (ReferenceEquals(value, original))
                        field.SetValue(copy, clone);
                    else if (value is Component c && ReferenceEquals(c.owner, original))
                        field.SetValue(copy, clone.components[original.components.IndexOf(c)]);
                }
            }
        }
    }
}
