// Stand-in for the Unity engine: plain 2D physics. Axis-aligned boxes and circles, overlap messages and
// raycasts, bodies that move by their velocity and drag; no collision response.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }

        /// <summary>
        /// Only the object's position counts here, while Unity also applies the collider's offset
        /// and the transform's rotation and scale.
        /// </summary>
        internal Vector2 centre => transform.position;

        internal virtual Vector2 halfSize => new Vector2();

        internal virtual float radius2D => 0f;

        // The distance along a unit ray at which it meets this collider (0 from inside), or null.
        internal virtual float? Cast(Vector2 origin, Vector2 direction)
        {
            Vector2 min = centre - halfSize, max = centre + halfSize;
            float near = 0f, far = float.MaxValue;
            for (var axis = 0; axis < 2; axis++)
            {
                float o = axis == 0 ? origin.x : origin.y, d = axis == 0 ? direction.x : direction.y;
                float lo = axis == 0 ? min.x : min.y, hi = axis == 0 ? max.x : max.y;
                if (MathF.Abs(d) < 1e-9f)
                {
                    if (o < lo || o > hi)
                        return null;
                    continue;
                }
                float t1 = (lo - o) / d, t2 = (hi - o) / d;
                near = MathF.Max(near, MathF.Min(t1, t2));
                far = MathF.Min(far, MathF.Max(t1, t2));
            }
            return near <= far ? near : null;
        }

        internal bool Overlaps(Collider2D other)
        {
            if (radius2D > 0f && other.radius2D > 0f)
                return (centre - other.centre).magnitude < radius2D + other.radius2D;
            if (radius2D > 0f || other.radius2D > 0f)
            {
                var (circle, box) = radius2D > 0f ? (this, other) : (other, this);
                var offset = circle.centre - box.centre;
                var closest = box.centre + new Vector2(Mathf.Clamp(offset.x, -box.halfSize.x, box.halfSize.x), Mathf.Clamp(offset.y, -box.halfSize.y, box.halfSize.y));
                return (circle.centre - closest).magnitude < circle.radius2D;
            }
            var d = centre - other.centre;
            return MathF.Abs(d.x) < halfSize.x + other.halfSize.x && MathF.Abs(d.y) < halfSize.y + other.halfSize.y;
        }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = new Vector2(1f, 1f);

        internal override Vector2 halfSize => size * 0.5f;
    }

    // The walls of a tilemap, as one box.
    public class CompositeCollider2D : BoxCollider2D
    {
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;

        internal override float radius2D => radius;

        internal override float? Cast(Vector2 origin, Vector2 direction)
        {
            var offset = origin - centre;
            var along = -(offset.x * direction.x + offset.y * direction.y);
            var gap = offset.magnitude * offset.magnitude - along * along;
            if (offset.magnitude <= radius)
                return 0f;
            if (along < 0f || gap > radius * radius)
                return null;
            return along - MathF.Sqrt(radius * radius - gap);
        }
    }

    // A 3D collider: a component type only.
    public class BoxCollider : Behaviour
    {
    }

    public class Collision2D
    {
        public GameObject gameObject { get; internal set; }

        public Collider2D collider { get; internal set; }
    }

    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }

        public float distance { get; internal set; }

        public Vector2 point { get; internal set; }
    }

    public static class Physics2D
    {
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static IEnumerable<Collider2D> colliders =>
            Host.scene.ToArray().SelectMany(go => go.components.OfType<Collider2D>()).Where(c => c.running);

        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction)
        {
            var unit = ((Vector3)direction).normalized;
            if (unit.magnitude == 0f)
                return new RaycastHit2D();
            var best = new RaycastHit2D { distance = float.MaxValue };
            foreach (var collider in colliders)
            {
                var distance = collider.Cast(origin, unit);
                if (distance < best.distance)
                    best = new RaycastHit2D { collider = collider, distance = distance.Value, point = origin + (Vector2)unit * distance.Value };
            }
            return best.collider == null ? new RaycastHit2D() : best;
        }

        internal static void Reset() => touching.Clear();

        // Sends the overlap messages of this frame: enter and stay while two colliders overlap, exit once they no longer do.
        internal static void Step()
        {
            var all = colliders.ToArray();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (var i = 0; i < all.Length; i++)
                for (var j = i + 1; j < all.Length; j++)
                    if (all[i].gameObject != all[j].gameObject && all[i].Overlaps(all[j]))
                        now.Add((all[i], all[j]));
            foreach (var (a, b) in touching.Where(pair => !now.Contains(pair)).ToArray())
            {
                if (a.isTrigger || b.isTrigger)
                    Exchange(a, b, "OnTriggerExit2D", a, b);
            }
            foreach (var (a, b) in now)
            {
                var trigger = a.isTrigger || b.isTrigger;
                if (!touching.Contains((a, b)))
                {
                    if (trigger)
                        Exchange(a, b, "OnTriggerEnter2D", a, b);
                    else
                        Exchange(a, b, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject, collider = a }, new Collision2D { gameObject = b.gameObject, collider = b });
                }
                if (trigger)
                    Exchange(a, b, "OnTriggerStay2D", a, b);
            }
            touching.Clear();
            touching.UnionWith(now);
        }

        // Each side's scripts get the other side's argument.
        static void Exchange(Collider2D a, Collider2D b, string message, object ofA, object ofB)
        {
            Host.Send(a.gameObject, message, ofB);
            Host.Send(b.gameObject, message, ofA);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }

        public float mass { get; set; } = 1f;

        public float drag { get; set; }

        public float rotation
        {
            get => transform.rotation.eulerAngles.z;
            set => transform.rotation = Quaternion.Euler(0f, 0f, value);
        }

        public void AddForce(Vector2 force) => velocity += force * (Time.fixedDeltaTime / mass);

        /// <summary>
        /// No gravity acts here, while Unity pulls a dynamic body down by gravity times
        /// gravityScale, which is one by default.
        /// </summary>
        internal void Step()
        {
            transform.position += (Vector3)(velocity * Time.deltaTime);
            velocity *= 1f / (1f + drag * Time.deltaTime);
        }
    }
}
