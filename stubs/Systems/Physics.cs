// Part of the stand-in for the Unity engine: plain physics. BoxColliders are oriented boxes; Raycast hits
// them (nearest first, by layer mask); Rigidbodies move by velocity with gravity (no collision response);
// trigger boxes send OnTriggerEnter/Exit when they start/stop overlapping a rigidbody's collider.
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Simulates a small subset of Unity physics over the host's scene objects: Raycast tests each
    /// enabled, active, non-trigger BoxCollider in the layer mask and keeps the nearest hit, while
    /// Step moves each non-kinematic Rigidbody by gravity and velocity and then compares this
    /// step's trigger overlaps with the pairs kept in s_pairs from the last step to send enter and
    /// exit messages; Reset empties that set.
    /// </summary>
    public struct LayerMask
    {
        int m_Mask;
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int intVal) { LayerMask m; m.m_Mask = intVal; return m; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        // As in Unity: the rigidbody's transform when the collider belongs to one, else the collider's.
        public Transform transform
        {
            get
            {
                if (collider == null) return null;
                Rigidbody rb = collider.attachedRigidbody;
                return rb != null ? rb.transform : collider.transform;
            }
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;

        // The Rigidbody on this object or the nearest ancestor.
        public Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody rb = t.GetComponent<Rigidbody>();
                    if (rb != null) return rb;
                }
                return null;
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center = Vector3.zero;

        // World-space oriented box: centre, unit axes, half extents.
        internal void GetBox(out Vector3 c, out Vector3[] axes, out Vector3 half)
        {
            Transform t = transform;
            Quaternion r = t.rotation;
            Vector3 s = Vector3.one;
            for (Transform p = t; p != null; p = p.parent) s = Vector3.Scale(s, p.localScale);
            c = t.position + r * Vector3.Scale(center, s);
            axes = new[] { r * Vector3.right, r * Vector3.up, r * Vector3.forward };
            Vector3 e = Vector3.Scale(size, s) * 0.5f;
            half = new Vector3(Mathf.Abs(e.x), Mathf.Abs(e.y), Mathf.Abs(e.z));
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        bool m_IsKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;   // rad/s, world space
        public Vector3 centerOfMass;

        // As in the engine, a body made kinematic stops: its velocity and angular velocity are zeroed.
        public bool isKinematic
        {
            get { return m_IsKinematic; }
            set { m_IsKinematic = value; if (value) velocity = angularVelocity = Vector3.zero; }
        }

        // Unity applies a Force over one fixed step of 0.02 s.
        public void AddForce(Vector3 force)
        {
            if (!isKinematic) velocity += force / mass * 0.02f;
        }
        /// <summary>
        /// Unlike Unity, where a force applied off the centre of mass also adds torque, this stub
        /// ignores the position and only changes velocity, as AddForce does.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
    }

    public static class Physics
    {
        static readonly Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        { return Cast(origin, direction, out hitInfo, maxDistance, layerMask); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        { return Cast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask); }

        static bool Cast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
        {
            hit = new RaycastHit();
            if (direction.sqrMagnitude < 1e-12f) return false;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            bool found = false;
            foreach (BoxCollider box in Colliders())
            {
                if (((1 << box.gameObject.layer) & layerMask) == 0) continue;
                // Trigger colliders are always skipped here, unlike Unity, whose Raycast hits
                // triggers by default (Physics.queriesHitTriggers is true).
                if (box.isTrigger) continue;
                float t; Vector3 n;
                if (RayBox(origin, dir, box, out t, out n) && t <= best)
                {
                    best = t; found = true;
                    hit = new RaycastHit { point = origin + dir * t, normal = n, distance = t, collider = box };
                }
            }
            return found;
        }

        // Slab test against the oriented box; a ray starting inside a box does not hit it (as in Unity).
        static bool RayBox(Vector3 origin, Vector3 dir, BoxCollider box, out float tHit, out Vector3 normal)
        {
            Vector3 c, half; Vector3[] axes;
            box.GetBox(out c, out axes, out half);
            Vector3 d = origin - c;
            float tEnter = float.NegativeInfinity, tExit = float.PositiveInfinity;
            normal = Vector3.zero; tHit = 0f;
            for (int i = 0; i < 3; i++)
            {
                float e = half[i], o = Vector3.Dot(d, axes[i]), dd = Vector3.Dot(dir, axes[i]);
                if (Mathf.Abs(dd) < 1e-9f)
                {
                    if (o < -e || o > e) return false;
                    continue;
                }
                float t1 = (-e - o) / dd, t2 = (e - o) / dd;
                float tn = Mathf.Min(t1, t2), tf = Mathf.Max(t1, t2);
                if (tn > tEnter) { tEnter = tn; normal = dd > 0f ? -axes[i] : axes[i]; }
                if (tf < tExit) tExit = tf;
                if (tEnter > tExit) return false;
            }
            if (tEnter < 0f) return false;
            tHit = tEnter;
            return true;
        }

        static List<BoxCollider> Colliders()
        {
            var list = new List<BoxCollider>();
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (go == null || !go.activeInHierarchy) continue;
                foreach (BoxCollider b in go.GetComponents<BoxCollider>())
                    if (b != null && b.enabled) list.Add(b);
            }
            return list;
        }

        // ---- the frame's physics step ----
        static HashSet<(Collider, Collider)> s_pairs = new HashSet<(Collider, Collider)>();

        internal static void Reset() { s_pairs = new HashSet<(Collider, Collider)>(); }

        static int Depth(Transform t) { int d = 0; for (Transform p = t.parent; p != null; p = p.parent) d++; return d; }

        internal static void Step()
        {
            // The step uses the frame's deltaTime, unlike Unity, which advances rigidbodies in
            // fixed steps of Time.fixedDeltaTime.
            float dt = Time.deltaTime;
            var bodies = new List<Rigidbody>();
            foreach (GameObject go in EngineHost.SceneObjects())
            {
                if (go == null || !go.activeInHierarchy) continue;
                Rigidbody rb = go.GetComponent<Rigidbody>();
                if (rb != null && !rb.isKinematic) bodies.Add(rb);
            }
            // Parents first; each body is set to an absolute world pose computed from its pose before the step.
            bodies.Sort((a, b) => Depth(a.transform).CompareTo(Depth(b.transform)));
            var poses = new List<(Vector3, Quaternion)>();
            foreach (Rigidbody rb in bodies) poses.Add((rb.transform.position, rb.transform.rotation));
            for (int i = 0; i < bodies.Count; i++)
            {
                Rigidbody rb = bodies[i];
                rb.velocity += gravity * dt;
                Transform t = rb.transform;
                t.position = poses[i].Item1 + rb.velocity * dt;
                float w = rb.angularVelocity.magnitude;
                if (w > 1e-6f)
                    t.rotation = Quaternion.AngleAxis(w * dt * Mathf.Rad2Deg, rb.angularVelocity / w) * poses[i].Item2;
                else
                    t.rotation = poses[i].Item2;
            }
            Triggers();
        }

        static void Triggers()
        {
            List<BoxCollider> all = Colliders();
            var boxes = new Dictionary<BoxCollider, (Vector3 c, Vector3[] a, Vector3 h)>();
            var bodies = new Dictionary<BoxCollider, Rigidbody>();
            foreach (BoxCollider b in all)
            {
                Vector3 c, h; Vector3[] a;
                b.GetBox(out c, out a, out h);
                boxes[b] = (c, a, h);
                bodies[b] = b.attachedRigidbody;
            }
            var now = new HashSet<(Collider, Collider)>();
            foreach (BoxCollider trig in all)
            {
                if (!trig.isTrigger) continue;
                foreach (BoxCollider other in all)
                {
                    if (other == trig) continue;
                    Rigidbody rb = bodies[other];
                    if (rb == null) continue;
                    if (bodies[trig] == rb) continue;   // parts of the same body never touch
                    if (now.Contains((other, trig))) continue;
                    var A = boxes[trig]; var B = boxes[other];
                    if (Overlap(A.c, A.a, A.h, B.c, B.a, B.h)) now.Add((trig, other));
                }
            }
            // Only enter and exit messages are sent; unlike Unity, this stub never sends
            // OnTriggerStay for pairs that keep overlapping.
            var prev = s_pairs;
            s_pairs = now;
            foreach (var p in now)
            {
                if (Has(prev, p)) continue;
                Send(p.Item1, p.Item2, "OnTriggerEnter");
                Send(p.Item2, p.Item1, "OnTriggerEnter");
            }
            foreach (var p in prev)
            {
                if (Has(now, p)) continue;
                // A destroyed or disabled collider just leaves the set.
                if (!Alive(p.Item1) || !Alive(p.Item2)) continue;
                Send(p.Item1, p.Item2, "OnTriggerExit");
                Send(p.Item2, p.Item1, "OnTriggerExit");
            }
        }

        static bool Has(HashSet<(Collider, Collider)> set, (Collider, Collider) p) { return set.Contains(p) || set.Contains((p.Item2, p.Item1)); }

        static bool Alive(Collider c) { return c != null && c.enabled && c.gameObject != null && c.gameObject.activeInHierarchy; }

        // Unity sends trigger messages to the collider's object and to its rigidbody's object.
        static void Send(Collider to, Collider other, string method)
        {
            if (!Alive(to) || other == null) return;
            GameObject go = to.gameObject;
            EngineHost.CallScripts(go, method, other);
            Rigidbody rb = to.attachedRigidbody;
            if (rb != null && rb.gameObject != go && Alive(to)) EngineHost.CallScripts(rb.gameObject, method, other);
        }

        // Separating-axis test for two oriented boxes.
        static bool Overlap(Vector3 ca, Vector3[] a, Vector3 ea, Vector3 cb, Vector3[] b, Vector3 eb)
        {
            Vector3 d = cb - ca;
            var axes = new List<Vector3>(15);
            axes.AddRange(a); axes.AddRange(b);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Vector3 x = Vector3.Cross(a[i], b[j]);
                    if (x.sqrMagnitude > 1e-8f) axes.Add(x.normalized);
                }
            foreach (Vector3 L in axes)
            {
                float ra = ea.x * Mathf.Abs(Vector3.Dot(a[0], L)) + ea.y * Mathf.Abs(Vector3.Dot(a[1], L)) + ea.z * Mathf.Abs(Vector3.Dot(a[2], L));
                float rb = eb.x * Mathf.Abs(Vector3.Dot(b[0], L)) + eb.y * Mathf.Abs(Vector3.Dot(b[1], L)) + eb.z * Mathf.Abs(Vector3.Dot(b[2], L));
                if (Mathf.Abs(Vector3.Dot(d, L)) > ra + rb) return false;
            }
            return true;
        }
    }
}
