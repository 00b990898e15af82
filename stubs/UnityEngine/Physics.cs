// Stand-in for the Unity engine: plain 2D physics of boxes, enough for the scripts in src/ to run.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode2D { Force, Impulse }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float mass = 1;
        public float gravityScale = 1;
        public bool isKinematic;
        public bool simulated = true;

        public void AddForce(Vector2 force, ForceMode2D mode = ForceMode2D.Force)
        {
            if (!isKinematic)
                velocity += force / mass * (mode == ForceMode2D.Impulse ? 1 : Time.deltaTime);
        }
    }

    public class Collider2D : Behaviour
    {
        public bool isTrigger;
        public Vector2 size = new Vector2(1, 1);
    }

    public class BoxCollider2D : Collider2D
    {
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    static class Physics2D
    {
        const float Gravity = 9.81f, Skin = 0.01f;
        static HashSet<(Collider2D, Collider2D, bool)> contacts = new HashSet<(Collider2D, Collider2D, bool)>();

        internal static void Clear() => contacts.Clear();

        // Moves the bodies, pushes dynamic bodies out of what is solid and sends the contact messages.
        internal static void Step(List<GameObject> live)
        {
            float dt = Time.deltaTime;
            List<Component> parts = live.SelectMany(o => o.components).ToList();
            foreach (Rigidbody2D r in parts.OfType<Rigidbody2D>().Where(r => r.simulated))
            {
                if (!r.isKinematic)
                    r.velocity.y -= Gravity * r.gravityScale * dt;
                r.transform.position += (Vector3)(r.velocity * dt);
            }
            var cols = parts.OfType<Collider2D>().Where(c => c.enabled)
                .Select(c => (c, body: c.GetComponentInParent<Rigidbody2D>()))
                .Where(p => p.body == null || p.body.simulated).ToList();
            var now = new HashSet<(Collider2D, Collider2D, bool)>();
            for (int i = 0; i < cols.Count; i++)
                for (int j = i + 1; j < cols.Count; j++)
                {
                    var (a, ra) = cols[i];
                    var (b, rb) = cols[j];
                    Vector2 o = Overlap(a, b);
                    if (ra == rb || o.x < -Skin || o.y < -Skin)
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    // Two dynamic bodies are never pushed apart, so they pass through each other,
                    // unlike in Unity.
                    if (!trigger && Dynamic(ra) && !Dynamic(rb))
                        PushOut(ra, a, b, o);
                    else if (!trigger && Dynamic(rb) && !Dynamic(ra))
                        PushOut(rb, b, a, o);
                    // Any overlapping pair is reported, two static colliders included, whereas
                    // Unity reports no contacts between colliders that both lack a dynamic body.
                    now.Add((a, b, trigger));
                }
            foreach (var (a, b, trigger) in now)
                if (!trigger)
                    Tell(a, b, contacts.Contains((a, b, false)) ? "OnCollisionStay2D" : "OnCollisionEnter2D", false);
                else if (!contacts.Contains((a, b, true)))
                    Tell(a, b, "OnTriggerEnter2D", true);
            foreach (var (a, b, trigger) in contacts.Except(now).Where(k => !k.Item3).ToList())
                Tell(a, b, "OnCollisionExit2D", false);
            contacts = now;
        }

        static bool Dynamic(Rigidbody2D r) => r != null && !r.isKinematic;

        static Vector2 Overlap(Collider2D a, Collider2D b)
        {
            Vector3 d = a.transform.position - b.transform.position;
            return new Vector2((a.size.x + b.size.x) / 2 - Math.Abs(d.x), (a.size.y + b.size.y) / 2 - Math.Abs(d.y));
        }

        // Out along the shorter axis, losing the speed along it.
        static void PushOut(Rigidbody2D r, Collider2D a, Collider2D b, Vector2 o)
        {
            Vector3 d = a.transform.position - b.transform.position;
            if (o.x <= 0 || o.y <= 0)
                return;
            if (o.x < o.y)
            {
                r.transform.position += new Vector3(Mathf.Sign(d.x) * o.x, 0, 0);
                r.velocity.x = 0;
            }
            else
            {
                r.transform.position += new Vector3(0, Mathf.Sign(d.y) * o.y, 0);
                r.velocity.y = 0;
            }
        }

        // Each collider's object hears of the other; a collision names the other's body where it has one.
        static void Tell(Collider2D a, Collider2D b, string message, bool trigger)
        {
            a.gameObject.SendMessage(message, trigger ? b : new Collision2D { gameObject = Owner(b) });
            b.gameObject.SendMessage(message, trigger ? a : new Collision2D { gameObject = Owner(a) });
        }

        static GameObject Owner(Collider2D c) => (c.GetComponentInParent<Rigidbody2D>() ?? (Component)c).gameObject;
    }
}
