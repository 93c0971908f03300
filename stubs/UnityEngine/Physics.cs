// Stand-in for Unity's engine (not Unity's code): axis-aligned boxes, rays and contacts, no dynamics.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>An axis-aligned box around position + center, size × localScale.</summary>
    public class Collider : Component
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public bool isTrigger;

        /// <summary>
        /// Rotation is ignored here, so the box stays aligned to the world axes even on a turned
        /// object, while Unity's box collider turns with it.
        /// </summary>
        internal Vector3 Middle => transform.position + center;
        internal Vector3 HalfSize => Vector3.Scale(size, transform.localScale) / 2;

        internal bool Overlaps(Collider other)
        {
            Vector3 gap = Middle - other.Middle, reach = HalfSize + other.HalfSize;
            return Math.Abs(gap.x) < reach.x && Math.Abs(gap.y) < reach.y && Math.Abs(gap.z) < reach.z;
        }

        /// <summary>Where the ray enters the box; a ray from inside it does not hit it.</summary>
        internal bool Hit(Ray ray, out float distance)
        {
            Vector3 min = Middle - HalfSize, max = Middle + HalfSize;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            for (int i = 0; i < 3; i++)
            {
                if (d[i] == 0)
                {
                    if (o[i] < lo[i] || o[i] > hi[i])
                        enter = float.PositiveInfinity;
                    continue;
                }
                float a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                enter = Math.Max(enter, Math.Min(a, b));
                exit = Math.Min(exit, Math.Max(a, b));
            }
            distance = enter;
            return enter >= 0 && enter <= exit;
        }
    }

    public class BoxCollider : Collider
    {
    }

    public class CharacterController : Collider
    {
        /// <summary>Whether the last move's downward part stopped on a collider.</summary>
        public bool isGrounded { get; private set; }

        /// <summary>A downward part stops on the first collider below.</summary>
        public void Move(Vector3 motion)
        {
            // Sideways and upward motion pass through colliders here, while Unity's controller
            // stops or slides along them.
            transform.position += new Vector3(motion.x, Math.Max(motion.y, 0), motion.z);
            isGrounded = false;
            if (motion.y >= 0)
                return;
            float drop = -motion.y;
            isGrounded = Physics.Raycast(Middle, Vector3.down, out RaycastHit hit, drop + HalfSize.y);
            if (isGrounded)
                drop = Math.Max(hit.distance - HalfSize.y, 0);
            transform.position += Vector3.down * drop;
        }

        public void SimpleMove(Vector3 speed) => Move(new Vector3(speed.x, 0, speed.z) * Time.deltaTime);
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;

        public Transform transform => collider.transform;
    }

    public class Collision
    {
        public Collider collider;

        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public static class Physics
    {
        internal static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) => Raycast(ray, out hitInfo, float.PositiveInfinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance);

        /// <summary>The nearest box that the ray enters within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit { distance = maxDistance };
            foreach (Collider c in Colliders())
                if (c.Hit(ray, out float d) && d <= hitInfo.distance)
                    hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d), distance = d };
            return hitInfo.collider != null;
        }

        static List<Collider> Colliders() =>
            Engine.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider>()).ToList();

        /// <summary>Each pair that overlaps now and did not at the last step enters; a trigger's
        /// pair that overlapped then and does not now exits.</summary>
        internal static void Step()
        {
            List<Collider> colliders = Colliders();
            var now = new HashSet<(Collider, Collider)>();
            var entered = new List<(Collider, Collider)>();
            // Any overlapping pair gets messages here, while Unity sends none between two
            // colliders that have neither a Rigidbody nor a CharacterController.
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                    if (colliders[i].Overlaps(colliders[j]))
                    {
                        var pair = (colliders[i], colliders[j]);
                        now.Add(pair);
                        if (!touching.Contains(pair))
                            entered.Add(pair);
                    }
            // Only triggers get an exit here; Unity also sends OnCollisionExit and per-step Stay
            // messages, which this stub never sends.
            foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair) && (pair.Item1.isTrigger || pair.Item2.isTrigger)))
            {
                a.gameObject.SendMessage("OnTriggerExit", b);
                b.gameObject.SendMessage("OnTriggerExit", a);
            }
            touching = now;
            foreach ((Collider a, Collider b) in entered)
            {
                if (a.isTrigger || b.isTrigger)
                {
                    a.gameObject.SendMessage("OnTriggerEnter", b);
                    b.gameObject.SendMessage("OnTriggerEnter", a);
                }
                else
                {
                    a.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = b });
                    b.gameObject.SendMessage("OnCollisionEnter", new Collision { collider = a });
                }
            }
        }
    }

    public class Rigidbody : Component
    {
        /// <summary>
        /// Nothing reads velocity or applies gravity here, so a body moves only when a script sets
        /// its position, while Unity moves it each physics step.
        /// </summary>
        public Vector3 velocity;
    }

    public class Joint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor;
        public Vector3 axis;
        public bool autoConfigureConnectedAnchor;
    }

    public class HingeJoint : Joint
    {
        public JointLimits limits;
        public bool useLimits;
    }

    public struct JointLimits
    {
        public float min, max;
    }
}
