// Stand-in for Unity's 2D physics: Rigidbody2D velocity and gravity integrated each fixed step, Box and Circle
// colliders, OnCollisionEnter2D / OnTriggerEnter2D sent to both objects when two start to overlap,
// OverlapCircle. Not Unity itself (no solver: bodies pass through each other; a body that meets a collider
// with a bouncy PhysicsMaterial2D on either side only has its velocity reflected).
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum RigidbodyType2D { Dynamic, Kinematic, Static }
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity { get; set; }
        public float gravityScale { get; set; } = 1f;
        public float mass { get; set; } = 1f;
        public bool isKinematic { get; set; }
        public bool simulated { get; set; } = true;
        public RigidbodyType2D bodyType { get; set; }
        public Vector2 position { get => transform.position; set => transform.position = value; }
        public void AddForce(Vector2 force) => AddForce(force, ForceMode2D.Force);
        /// <summary>
        /// The velocity changes at once here, while Unity stores a Force-mode force and applies it
        /// during the next physics step.
        /// </summary>
        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Loop.Step;
    }

    public class PhysicsMaterial2D : Object
    {
        public float bounciness { get; set; }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger { get; set; }
        public PhysicsMaterial2D sharedMaterial { get; set; }
        public Vector2 offset { get; set; }
        public Rigidbody2D attachedRigidbody => GetComponentInParent<Rigidbody2D>();
        internal Vector2 center => (Vector2)transform.position + offset;
        internal virtual Vector2 half => Vector2.zero;
        internal virtual float extent => 0f;
        internal bool Overlaps(Vector2 p, float r)
        {
            if (half == Vector2.zero) return (center - p).magnitude <= extent + r;
            float dx = Mathf.Max(Mathf.Abs(p.x - center.x) - half.x, 0f), dy = Mathf.Max(Mathf.Abs(p.y - center.y) - half.y, 0f);
            return dx * dx + dy * dy <= r * r;
        }
        internal bool Overlaps(Collider2D o) => half == Vector2.zero ? o.Overlaps(center, extent)
            : o.half == Vector2.zero ? Overlaps(o.center, o.extent)
            : Mathf.Abs(center.x - o.center.x) <= half.x + o.half.x && Mathf.Abs(center.y - o.center.y) <= half.y + o.half.y;
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size { get; set; } = Vector2.one;
        internal override Vector2 half => new Vector2(Mathf.Abs(size.x * transform.lossyScale.x) / 2, Mathf.Abs(size.y * transform.lossyScale.y) / 2);
    }
    public class CircleCollider2D : Collider2D
    {
        public float radius { get; set; } = 0.5f;
        /// <summary>
        /// Only the x scale sizes the circle here, while Unity scales the radius by the larger of
        /// the x and y scales.
        /// </summary>
        internal override float extent => Mathf.Abs(radius * transform.lossyScale.x);
    }

    public class Collision2D
    {
        public Collider2D collider { get; internal set; }
        public Collider2D otherCollider { get; internal set; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    public static class Physics2D
    {
        public static Vector2 gravity { get; set; } = new Vector2(0, -9.81f);
        static readonly HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<Collider2D> Colliders() => Loop.Components<Collider2D>().Where(c => c.enabled).ToList();

        public static Collider2D OverlapCircle(Vector2 point, float radius) => Colliders().FirstOrDefault(c => c.Overlaps(point, radius));

        internal static void Simulate(float dt)
        {
            foreach (var rb in Loop.Components<Rigidbody2D>())
            {
                if (!rb.simulated || rb.isKinematic || rb.bodyType != RigidbodyType2D.Dynamic) { if (rb.simulated && rb.bodyType == RigidbodyType2D.Kinematic) rb.position += rb.velocity * dt; continue; }
                rb.velocity += gravity * rb.gravityScale * dt;
                rb.position += rb.velocity * dt;
            }
            var cols = Colliders();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var a = cols[i]; var b = cols[j];
                    if (a.gameObject == b.gameObject || (a.attachedRigidbody == null && b.attachedRigidbody == null) || !a.Overlaps(b)) continue;
                    now.Add((a, b));
                    // Only the Enter messages are sent; this stub never sends the Stay or Exit
                    // messages that Unity sends.
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b); Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Bounce(a, b); Bounce(b, a);
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { collider = b, otherCollider = a });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { collider = a, otherCollider = b });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        /// <summary>A dynamic body meeting a collider, either of them with a bouncy material, rebounds off it.</summary>
        static void Bounce(Collider2D self, Collider2D other)
        {
            var rb = self.attachedRigidbody;
            float b = Mathf.Max(self.sharedMaterial?.bounciness ?? 0f, other.sharedMaterial?.bounciness ?? 0f);
            if (b <= 0f || rb == null || !rb.simulated || rb.isKinematic || rb.bodyType != RigidbodyType2D.Dynamic) return;
            Vector2 n = self.center - other.center;
            if (other.half != Vector2.zero)
                n = Mathf.Abs(n.x) * other.half.y > Mathf.Abs(n.y) * other.half.x ? new Vector2(Mathf.Sign(n.x), 0f) : new Vector2(0f, Mathf.Sign(n.y));
            n = n.normalized;
            float toward = rb.velocity.x * n.x + rb.velocity.y * n.y;
            if (toward < 0f) rb.velocity -= n * ((1f + b) * toward);
        }

        static void Send(GameObject go, string message, object arg)
        {
            if (go == null || !go.activeInHierarchy) return;
            // Disabled scripts get no message here, unlike Unity, which sends collision and
            // trigger messages to disabled MonoBehaviours too.
            foreach (var c in go.GetComponents<MonoBehaviour>()) if (c.enabled) Loop.Message(c, message, arg);
        }
    }
}
