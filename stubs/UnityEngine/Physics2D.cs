// Stand-in for the Unity engine (not Unity): 2D physics with gravity and solid contact, queries and triggers.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>Sizes and offsets are in world units; a transform's scale and rotation don't apply.</summary>
    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 offset;
        internal Vector2 center => (Vector2)transform.position + offset;
        internal virtual bool Overlaps(Vector2 point, float radius) => false;
        // With an inset, shapes must reach that far into each other: touching is not overlapping.
        internal virtual bool Overlaps(Collider2D other, float inset = 0) => false;
        // Distance along the ray at which it enters the shape, 0 when the origin is inside, -1 when it misses.
        internal virtual float Enter(Vector2 origin, Vector2 direction) => -1;
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);

        internal override bool Overlaps(Vector2 p, float radius)
        {
            var c = center;
            float dx = Math.Max(Math.Abs(p.x - c.x) - size.x / 2, 0), dy = Math.Max(Math.Abs(p.y - c.y) - size.y / 2, 0);
            return dx * dx + dy * dy <= radius * radius;
        }

        internal override bool Overlaps(Collider2D other, float inset = 0)
        {
            if (other is CircleCollider2D circle) return Overlaps(circle.center, circle.radius - inset);
            var box = (BoxCollider2D)other;
            return Math.Abs(center.x - box.center.x) <= (size.x + box.size.x) / 2 - inset && Math.Abs(center.y - box.center.y) <= (size.y + box.size.y) / 2 - inset;
        }

        internal override float Enter(Vector2 o, Vector2 d)
        {
            var c = center;
            float near = 0, far = float.MaxValue;
            float[] pos = { o.x, o.y }, dir = { d.x, d.y }, min = { c.x - size.x / 2, c.y - size.y / 2 }, max = { c.x + size.x / 2, c.y + size.y / 2 };
            for (int i = 0; i < 2; i++)
            {
                if (dir[i] == 0) { if (pos[i] < min[i] || pos[i] > max[i]) return -1; continue; }
                float a = (min[i] - pos[i]) / dir[i], b = (max[i] - pos[i]) / dir[i];
                near = Math.Max(near, Math.Min(a, b));
                far = Math.Min(far, Math.Max(a, b));
            }
            return near <= far ? near : -1;
        }
    }

    public class CircleCollider2D : Collider2D
    {
        public float radius = 0.5f;

        internal override bool Overlaps(Vector2 p, float r) => Vector2.Distance(center, p) <= radius + r;
        internal override bool Overlaps(Collider2D other, float inset = 0) => other.Overlaps(center, radius - inset);

        internal override float Enter(Vector2 o, Vector2 d)
        {
            var m = o - center;
            float b = m.x * d.x + m.y * d.y, c = m.x * m.x + m.y * m.y - radius * radius;
            if (c <= 0) return 0;
            float disc = b * b - c;
            if (b > 0 || disc < 0) return -1;
            return -b - (float)Math.Sqrt(disc);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public Vector2 position { get => transform.position; set => transform.position = value; }
        /// <summary>
        /// Changes the velocity at once by force / mass times the frame's deltaTime, whereas
        /// Unity's AddForce, in its default force mode, applies the force during the next physics
        /// step.
        /// </summary>
        public void AddForce(Vector2 force) => velocity += force / mass * Time.deltaTime;
    }

    public class Collider : Component
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
    }

    public class LayerMask
    {
        static readonly string[] names = { "suelo", "plataforma", "player", "noTocaSuelo", "misil" };
        /// <summary>
        /// Layers come from this fixed list, numbered from 8 on, whereas Unity reads them from the
        /// project's layer settings; an unknown name gives -1 in both.
        /// </summary>
        public static int NameToLayer(string name) => Array.IndexOf(names, name) is int i && i >= 0 ? 8 + i : -1;
    }

    public class Physics2D
    {
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        internal static void Reset() => touching = new HashSet<(Collider2D, Collider2D)>();

        static Collider2D[] Live() => World.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.GetComponents<Collider2D>()).Where(c => c.enabled).ToArray();

        public static Collider2D OverlapCircle(Vector2 point, float radius, int layerMask) =>
            Live().FirstOrDefault(c => (layerMask & (1 << c.gameObject.layer)) != 0 && c.Overlaps(point, radius));

        /// <summary>
        /// No layer mask is taken, so every enabled collider can be hit, whereas Unity's overloads
        /// without a mask skip the Ignore Raycast layer.
        /// </summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) => Raycast(origin, direction, float.MaxValue);

        /// <summary>The nearest collider along the ray; one that holds the origin is at 0; ties go to the one nearer the camera.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance)
        {
            var hit = new RaycastHit2D();
            if (direction.magnitude == 0) return hit;
            var d = direction / direction.magnitude;
            float best = float.MaxValue;
            foreach (var c in Live())
            {
                float at = c.Enter(origin, d);
                if (at < 0 || at > distance) continue;
                if (at < best || at == best && c.transform.position.z < hit.collider.transform.position.z) { best = at; hit.collider = c; }
            }
            return hit;
        }

        // Adds gravity to each body and moves it by its velocity, one axis at a time: its solid colliders stop where they would
        // enter a solid collider of an object without a body (touching is not entering; overlaps from before the move are left
        // alone), and the blocked speed is 0. Then sends OnTriggerEnter2D to both sides of each pair that begins to overlap.
        internal static void Step(float step)
        {
            const float inset = 0.001f;
            var all = Live();
            var moving = all.Where(c => c.gameObject.GetComponentInParent<Rigidbody2D>() != null).ToArray();
            // Only colliders of objects without a Rigidbody2D block, so two bodies pass through
            // each other here, which Unity's dynamic bodies don't; no OnCollisionEnter2D or
            // OnTriggerExit2D is ever sent either, unlike Unity.
            var walls = all.Except(moving).Where(c => !c.isTrigger).ToArray();
            foreach (var body in World.objects.Where(o => o.activeInHierarchy).Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null).ToArray())
            {
                body.velocity += new Vector2(0, -9.81f) * (body.gravityScale * step);
                var solid = body.GetComponents<Collider2D>().Where(c => c.enabled && !c.isTrigger).ToArray();
                var open = walls.Where(w => !solid.Any(s => s.Overlaps(w, inset))).ToArray();
                bool Blocked(Vector2 at)
                {
                    body.position = at;
                    return open.Any(w => solid.Any(s => s.Overlaps(w, inset)));
                }
                foreach (var axis in new[] { new Vector2(1, 0), new Vector2(0, 1) })
                {
                    Vector2 start = body.position, along = new Vector2(axis.x * body.velocity.x, axis.y * body.velocity.y), move = along * step;
                    if (!Blocked(start + move)) continue;
                    float free = 0, blocked = 1;
                    for (int i = 0; i < 20; i++)
                        if (Blocked(start + move * ((free + blocked) / 2))) blocked = (free + blocked) / 2; else free = (free + blocked) / 2;
                    body.position = start + move * free;
                    body.velocity -= along;
                }
            }
            var now = new HashSet<(Collider2D, Collider2D)>();
            var started = new List<(Collider2D, Collider2D)>();
            foreach (var a in moving)
                foreach (var b in all)
                {
                    if (a == b || !(a.isTrigger || b.isTrigger) || !a.Overlaps(b)) continue;
                    var pair = a.GetHashCode() < b.GetHashCode() ? (a, b) : (b, a);
                    if (now.Add(pair) && !touching.Contains(pair)) started.Add(pair);
                }
            touching = now;
            foreach (var (a, b) in started)
            {
                if (a.gameObject.activeInHierarchy) a.gameObject.SendTrigger(b);
                if (b.gameObject.activeInHierarchy) b.gameObject.SendTrigger(a);
            }
        }
    }
}
