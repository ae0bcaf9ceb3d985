// A plain stand-in for the Unity engine, not the engine: Rigidbody, Collider and a plain physics step
// (velocity and position integrated on free axes, bodies pushed out of colliders) with Raycast.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    [Flags]
    public enum RigidbodyConstraints
    {
        None = 0,
        FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        internal Vector3 force;
        public Vector3 velocity { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public bool freezeRotation
        {
            get => (constraints & RigidbodyConstraints.FreezeRotation) == RigidbodyConstraints.FreezeRotation;
            set => constraints = value ? constraints | RigidbodyConstraints.FreezeRotation : constraints & ~RigidbodyConstraints.FreezeRotation;
        }
        /// <summary>
        /// Step adds this force to velocity as force times the step time, with no mass, so it acts
        /// like a body of mass 1 under Unity's default force mode.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
    }

    public class PhysicMaterial : Object
    {
        public float dynamicFriction { get; set; } = 0.6f;
    }

    public class Collider : Component, IClonable
    {
        PhysicMaterial own;
        public bool enabled { get; set; } = true;
        /// <summary>The axis-aligned box of the object's world position and scale.</summary>
        public Bounds bounds => new Bounds(transform.position, transform.localScale);
        /// <summary>The collider's own material.</summary>
        public PhysicMaterial material { get => own ??= new PhysicMaterial(); set => own = value; }
        void IClonable.AfterClone() { if (own != null) own = new PhysicMaterial { dynamicFriction = own.dynamicFriction }; }
    }

    public static class Physics
    {
        static IEnumerable<Collider> Colliders()
        {
            foreach (var g in Host.InScene())
            {
                // Only the first collider on each object is considered, whereas Unity would use
                // all of them.
                var c = g.GetComponent<Collider>();
                if (c != null && c.enabled) yield return c;
            }
        }

        /// <summary>True when the ray meets, within maxDistance, an active collider that does not contain the origin.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity)
        {
            foreach (var c in Colliders())
            {
                Bounds b = c.bounds;
                if (b.Contains(origin)) continue;
                float tmin = 0, tmax = maxDistance;
                bool hit = true;
                for (int i = 0; i < 3 && hit; i++)
                {
                    if (Math.Abs(direction[i]) < 1e-9f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) hit = false; continue; }
                    float t1 = (b.min[i] - origin[i]) / direction[i], t2 = (b.max[i] - origin[i]) / direction[i];
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    if (tmin > tmax) hit = false;
                }
                if (hit) return true;
            }
            return false;
        }

        internal static void Step(float dt)
        {
            var colliders = new List<Collider>(Colliders());
            foreach (var g in Host.InScene())
            {
                var rb = g.GetComponent<Rigidbody>();
                if (rb == null) continue;
                // No gravity is added, unlike a Unity Rigidbody, which uses gravity by default.
                Vector3 v = rb.velocity + rb.force * dt;
                rb.force = Vector3.zero;
                for (int i = 0; i < 3; i++)
                    if (((int)rb.constraints & (2 << i)) != 0) v[i] = 0; // the x, y and z bits of FreezePosition
                rb.velocity = v;
                g.transform.position += v * dt;
                var own = g.GetComponent<Collider>();
                if (own == null || !own.enabled) continue;
                foreach (var c in colliders)
                {
                    if (c == own) continue;
                    Bounds a = own.bounds, b = c.bounds;
                    int axis = -1; float least = float.MaxValue, push = 0;
                    for (int i = 0; i < 3; i++)
                    {
                        float overlap = Math.Min(a.max[i], b.max[i]) - Math.Max(a.min[i], b.min[i]);
                        if (overlap <= 0) { axis = -1; break; }
                        if (overlap < least) { least = overlap; axis = i; push = a.center[i] < b.center[i] ? -overlap : overlap; }
                    }
                    if (axis < 0) continue;
                    Vector3 p = g.transform.position; p[axis] += push; g.transform.position = p;
                    // On the push axis the velocity is simply zeroed; no bounce or friction is
                    // applied, and the material is not read.
                    Vector3 vel = rb.velocity; vel[axis] = 0; rb.velocity = vel;
                }
            }
        }
    }
}
