// Stand-in for the Unity engine: physics kept plain. Once a frame Physics.Simulate steps the
// NavMesh agents, moves the rigidbodies (forces, gravity), keeps every body above the ground plane
// y = 0, pushes overlapping colliders apart and calls OnCollisionEnter / OnTriggerEnter when two
// colliders start touching. Shapes are not rotated: a sphere is a point grown by its radius, a
// capsule an upright segment grown by its radius, a box (and a mesh collider without a mesh) an
// axis-aligned box; a mesh collider with a mesh is its triangles for rays and their box otherwise.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
        public Vector3 GetPoint(float distance) { return origin + direction * distance; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public Vector3 normal;
        public float distance;
        public Collider collider;
        // like Unity's: the rigidbody's transform when the collider has one
        public Transform transform { get { return collider == null ? null : rigidbody != null ? rigidbody.transform : collider.transform; } }
        public Rigidbody rigidbody { get { return collider != null ? collider.attachedRigidbody : null; } }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public Collider collider { get; internal set; }
        public GameObject gameObject { get { return collider.gameObject; } }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    /// <summary>
    /// Unity's ForceMode also has VelocityChange. Here only a value outside the three named modes
    /// reaches the default branch of AddForce, which adds it straight to velocity as VelocityChange
    /// would.
    /// </summary>
    public enum ForceMode { Force, Acceleration, Impulse }

    /// <summary>
    /// Only the three position flags exist here. Unity's RigidbodyConstraints also has None, the
    /// rotation flags and combined values such as FreezeAll, and nothing in this stub rotates a
    /// body.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints { FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8 }

    public class Rigidbody : Component
    {
        internal static readonly List<Rigidbody> all = new List<Rigidbody>();

        public float mass = 1f;
        public float drag;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public RigidbodyConstraints constraints;
        // the forces added since the last step, applied over the next one as Unity does
        internal Vector3 force;

        public Rigidbody() { all.Add(this); }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            if (isKinematic) return;
            switch (mode)
            {
                case ForceMode.Force: this.force += force; break;
                case ForceMode.Acceleration: this.force += force * mass; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }

        internal bool dynamic { get { return !isKinematic && !destroyed && go.activeInHierarchy; } }

        internal void Move(Vector3 d)
        {
            if ((constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0;
            if ((constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0;
            transform.position += d;
        }
    }

    public class Collider : Component
    {
        internal static readonly List<Collider> all = new List<Collider>();

        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { Transform t = transform; while (t != null) { Rigidbody r = t.gameObject.components.OfType<Rigidbody>().FirstOrDefault(); if (r != null) return r; t = t.parent; } return null; } }

        public Collider() { all.Add(this); }

        // the shape in world space: the box from min to max (a point or an upright segment for
        // a sphere or capsule) grown by radius
        internal virtual void Shape(out Vector3 min, out Vector3 max, out float radius)
        {
            min = max = transform.position;
            radius = 0f;
        }

        internal bool live { get { return enabled && !destroyed && go != null && go.activeInHierarchy; } }

        public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            float distance;
            Vector3 normal;
            if (ray.direction == Vector3.zero || !Hit(ray, out distance, out normal) || distance > maxDistance) return false;
            hitInfo = new RaycastHit { point = ray.GetPoint(distance), normal = normal, distance = distance, collider = this };
            return true;
        }

        // where the ray enters the shape; a ray that starts inside does not hit it
        internal virtual bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            Vector3 min, max;
            float r;
            Shape(out min, out max, out r);
            return r > 0f ? Physics.RayCapsule(ray, min, max, r, out distance, out normal) : Physics.RayBox(ray, min, max, out distance, out normal);
        }
    }

    public class SphereCollider : Collider
    {
        public float radius = 0.5f;
        public Vector3 center;

        internal override void Shape(out Vector3 min, out Vector3 max, out float r)
        {
            Vector3 s = transform.lossyScale;
            min = max = transform.TransformPoint(center);
            r = radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z)));
        }
    }

    public class CapsuleCollider : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;

        internal override void Shape(out Vector3 min, out Vector3 max, out float r)
        {
            Vector3 s = transform.lossyScale, c = transform.TransformPoint(center);
            r = radius * Math.Max(Math.Abs(s.x), Math.Abs(s.z));
            float half = Math.Max(0f, height * Math.Abs(s.y) / 2f - r);
            min = c - new Vector3(0, half, 0);
            max = c + new Vector3(0, half, 0);
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;

        internal override void Shape(out Vector3 min, out Vector3 max, out float r)
        {
            Vector3 c = transform.TransformPoint(center), s = transform.lossyScale;
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2f;
            min = c - half;
            max = c + half;
            r = 0f;
        }
    }

    // with a mesh of triangles (the NavMesh one GameContoller builds) a ray meets the triangles;
    // without one (the layouts carry no art) it is the box of its object's scale, like a cube
    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        private bool HasMesh { get { return sharedMesh != null && sharedMesh.triangles.Length >= 3; } }

        internal override void Shape(out Vector3 min, out Vector3 max, out float r)
        {
            r = 0f;
            // Unity's MeshCollider with no mesh has no shape, so it is never hit or touched. Here
            // it stands as an axis-aligned box the size of its object's scale.
            if (!HasMesh)
            {
                Vector3 s = transform.lossyScale, half = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2f;
                min = transform.position - half;
                max = transform.position + half;
                return;
            }
            min = max = transform.TransformPoint(sharedMesh.vertices[sharedMesh.triangles[0]]);
            foreach (int i in sharedMesh.triangles)
            {
                Vector3 v = transform.TransformPoint(sharedMesh.vertices[i]);
                min = Vector3.Min(min, v);
                max = Vector3.Max(max, v);
            }
        }

        internal override bool Hit(Ray ray, out float distance, out Vector3 normal)
        {
            if (!HasMesh) return base.Hit(ray, out distance, out normal);
            distance = float.PositiveInfinity;
            normal = Vector3.zero;
            int[] tri = sharedMesh.triangles;
            for (int i = 0; i + 2 < tri.Length; i += 3)
            {
                Vector3 a = transform.TransformPoint(sharedMesh.vertices[tri[i]]);
                Vector3 b = transform.TransformPoint(sharedMesh.vertices[tri[i + 1]]);
                Vector3 c = transform.TransformPoint(sharedMesh.vertices[tri[i + 2]]);
                float t;
                if (Physics.RayTriangle(ray, a, b, c, out t) && t < distance)
                {
                    distance = t;
                    normal = Vector3.Cross(b - a, c - a).normalized;
                    if (Vector3.Dot(normal, ray.direction) > 0) normal = -normal;
                }
            }
            return distance < float.PositiveInfinity;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        // colliders this close count as touching (Unity's default contact offset)
        private const float ContactOffset = 0.01f;

        private static readonly HashSet<Pair> ignored = new HashSet<Pair>();
        private static HashSet<Pair> touching = new HashSet<Pair>();

        // an unordered pair of colliders, compared by reference (a destroyed collider equals null)
        private struct Pair : IEquatable<Pair>
        {
            public readonly Collider a, b;
            public Pair(Collider a, Collider b) { this.a = a; this.b = b; }
            public bool Equals(Pair o) { return (ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b)) || (ReferenceEquals(a, o.b) && ReferenceEquals(b, o.a)); }
            public override bool Equals(object o) { return o is Pair p && Equals(p); }
            public override int GetHashCode() { return RuntimeHelpers.GetHashCode(a) ^ RuntimeHelpers.GetHashCode(b); }
        }

        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }

        public static void IgnoreCollision(Collider a, Collider b, bool ignore)
        {
            if (ignore) ignored.Add(new Pair(a, b));
            else ignored.Remove(new Pair(a, b));
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        /// <summary>
        /// The default mask is -1, every layer. Unity's Physics.Raycast instead defaults to
        /// DefaultRaycastLayers, which leaves out the Ignore Raycast layer, so a collider on layer
        /// 2 is hit here but not in Unity.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, -1); }

        // the nearest collider the ray meets within maxDistance, on the layers of layerMask
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            bool found = false;
            foreach (Collider c in Live())
            {
                RaycastHit hit;
                if ((layerMask & (1 << c.gameObject.layer)) == 0 || !c.Raycast(ray, out hit, maxDistance)) continue;
                if (found && hit.distance >= hitInfo.distance) continue;
                hitInfo = hit;
                found = true;
            }
            return found;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        }

        private static List<Collider> Live()
        {
            Collider.all.RemoveAll(c => c.destroyed || (c.go != null && c.go.template));
            return Collider.all.Where(c => c.live).ToList();
        }

        // ---- the step ----

        // a live collider with its body and its shape as it stands
        private sealed class Part
        {
            public Collider c;
            public Rigidbody body;
            public bool moving;
            public Vector3 min, max;
            public float r;
            public void Refresh() { c.Shape(out min, out max, out r); }
        }

        internal static void Simulate(float dt)
        {
            // Unity's Physics.Simulate is public and only steps the physics. This one is internal
            // and moves the NavMesh agents first, so their new positions are in place before the
            // bodies integrate and contacts are checked.
            AI.NavMeshAgent.Tick(dt);
            Rigidbody.all.RemoveAll(b => b.destroyed || (b.go != null && b.go.template));
            List<Rigidbody> bodies = Rigidbody.all.Where(b => b.go != null && b.dynamic).ToList();
            foreach (Rigidbody b in bodies)
            {
                Vector3 v = b.velocity + b.force / b.mass * dt;
                if (b.useGravity) v += gravity * dt;
                if (b.drag > 0f) v *= Mathf.Clamp01(1f - b.drag * dt);
                if ((b.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
                if ((b.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
                if ((b.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
                b.force = Vector3.zero;
                b.velocity = v;
                b.Move(v * dt);
            }
            List<Part> parts = Live().Select(c => { Rigidbody b = c.attachedRigidbody; return new Part { c = c, body = b, moving = b != null && b.dynamic }; }).ToList();
            foreach (Part p in parts) p.Refresh();
            // Unity has no ground of its own. Here every moving body is held at or above y = 0
            // even with no collider beneath it, once before the pairs are pushed apart and once
            // after.
            Ground(parts);

            // overlapping pairs: solid ones are pushed apart, new contacts are told to both sides
            HashSet<Pair> now = new HashSet<Pair>();
            List<Action> calls = new List<Action>();
            ignored.RemoveWhere(p => ReferenceEquals(p.a, null) || ReferenceEquals(p.b, null) || p.a.destroyed || p.b.destroyed);
            for (int i = 0; i < parts.Count; i++)
            {
                for (int j = i + 1; j < parts.Count; j++)
                {
                    Part pa = parts[i], pb = parts[j];
                    Collider a = pa.c, b = pb.c;
                    Rigidbody ra = pa.body, rb = pb.body;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (trigger ? ra == null && rb == null : !pa.moving && !pb.moving) continue;
                    if (ra != null && ReferenceEquals(ra, rb)) continue;
                    Pair pair = new Pair(a, b);
                    if (ignored.Contains(pair)) continue;
                    Vector3 normal, point;
                    float depth;
                    if (!Contact(pa, pb, out normal, out depth, out point)) continue;
                    now.Add(pair);
                    if (!trigger && Separate(pa, pb, normal, depth)) { pa.Refresh(); pb.Refresh(); }
                    // Only the first step of a contact sends a message. Unlike Unity, there is no
                    // OnCollisionStay, OnCollisionExit, OnTriggerStay or OnTriggerExit, so a pair
                    // that stays touching is silent and a pair that parts simply drops out of
                    // touching.
                    if (touching.Contains(pair)) continue;
                    if (trigger)
                    {
                        calls.Add(() => Tell(a.gameObject, "OnTriggerEnter", b));
                        calls.Add(() => Tell(b.gameObject, "OnTriggerEnter", a));
                        continue;
                    }
                    Vector3 va = ra != null ? ra.velocity : Vector3.zero, vb = rb != null ? rb.velocity : Vector3.zero;
                    Collision ca = new Collision { collider = b, relativeVelocity = vb - va, contacts = new[] { new ContactPoint { point = point, normal = -normal } } };
                    Collision cb = new Collision { collider = a, relativeVelocity = va - vb, contacts = new[] { new ContactPoint { point = point, normal = normal } } };
                    calls.Add(() => Tell(a.gameObject, "OnCollisionEnter", ca));
                    calls.Add(() => Tell(b.gameObject, "OnCollisionEnter", cb));
                }
            }
            touching = now;
            Ground(parts);
            foreach (Action call in calls) call();
        }

        private static void Tell(GameObject go, string method, object arg)
        {
            if (go.destroyed) return;
            foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToArray())
                if (!mb.destroyed) Engine.CallMethod(mb, method, arg);
        }

        // the ground plane y = 0: no moving body's solid colliders reach below it
        private static void Ground(List<Part> parts)
        {
            Dictionary<Rigidbody, float> bottom = new Dictionary<Rigidbody, float>();
            foreach (Part p in parts)
            {
                if (!p.moving || p.c.isTrigger) continue;
                float y = p.min.y - p.r, low;
                if (!bottom.TryGetValue(p.body, out low) || y < low) bottom[p.body] = y;
            }
            foreach (KeyValuePair<Rigidbody, float> b in bottom)
            {
                if (b.Value >= 0f) continue;
                // it rests on the ground: exactly at the ground's height, without the float noise of its shape
                Vector3 pos = b.Key.transform.position;
                b.Key.transform.position = new Vector3(pos.x, (float)Math.Round(pos.y - b.Value, 4), pos.z);
                if (b.Key.velocity.y < 0f) b.Key.velocity = new Vector3(b.Key.velocity.x, 0, b.Key.velocity.z);
                foreach (Part p in parts)
                    if (ReferenceEquals(p.body, b.Key)) p.Refresh();
            }
        }

        // whether a and b touch; normal points from a to b, depth is how far they overlap
        private static bool Contact(Part a, Part b, out Vector3 normal, out float depth, out Vector3 point)
        {
            Vector3 amin = a.min, amax = a.max, bmin = b.min, bmax = b.max;
            float ar = a.r, br = b.r;
            Vector3 gap = new Vector3(Gap(amin.x, amax.x, bmin.x, bmax.x), Gap(amin.y, amax.y, bmin.y, bmax.y), Gap(amin.z, amax.z, bmin.z, bmax.z));
            float dist = gap.magnitude;
            normal = Vector3.up;
            depth = ar + br - dist;
            point = Vector3.zero;
            if (dist > ar + br + ContactOffset) return false;
            if (dist > 1e-6f)
            {
                normal = gap / dist;
            }
            else
            {
                // the cores overlap: out along the axis where the grown boxes overlap least
                depth = float.PositiveInfinity;
                for (int k = 0; k < 3; k++)
                {
                    float o = Math.Min(amax[k] + ar, bmax[k] + br) - Math.Max(amin[k] - ar, bmin[k] - br);
                    if (o >= depth) continue;
                    depth = o;
                    Vector3 n = Vector3.zero;
                    n[k] = (bmin[k] + bmax[k]) >= (amin[k] + amax[k]) ? 1f : -1f;
                    normal = n;
                }
            }
            Vector3 bc = (bmin + bmax) / 2f;
            point = Vector3.Max(amin, Vector3.Min(amax, bc)) + normal * ar;
            return true;
        }

        // signed distance from the interval [amin, amax] to [bmin, bmax], 0 when they overlap
        private static float Gap(float amin, float amax, float bmin, float bmax)
        {
            if (bmin > amax) return bmin - amax;
            if (amin > bmax) return bmax - amin;
            return 0f;
        }

        // pushes moving bodies out of each other, the lighter one further, and stops them closing
        // in; true when something moved
        private static bool Separate(Part a, Part b, Vector3 normal, float depth)
        {
            float ia = a.moving ? 1f / a.body.mass : 0f, ib = b.moving ? 1f / b.body.mass : 0f;
            if (ia + ib <= 0f) return false;
            if (depth > 0f)
            {
                if (ia > 0f) a.body.Move(-normal * depth * ia / (ia + ib));
                if (ib > 0f) b.body.Move(normal * depth * ib / (ia + ib));
            }
            if (ia > 0f && Vector3.Dot(a.body.velocity, normal) > 0f) a.body.velocity -= normal * Vector3.Dot(a.body.velocity, normal);
            if (ib > 0f && Vector3.Dot(b.body.velocity, normal) < 0f) b.body.velocity -= normal * Vector3.Dot(b.body.velocity, normal);
            return depth > 0f;
        }

        // ---- rays against shapes ----

        internal static bool RayBox(Ray ray, Vector3 min, Vector3 max, out float distance, out Vector3 normal)
        {
            distance = 0f;
            normal = Vector3.zero;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
            int axis = -1;
            for (int k = 0; k < 3; k++)
            {
                float o = ray.origin[k], d = ray.direction[k];
                if (Math.Abs(d) < 1e-9f)
                {
                    if (o < min[k] || o > max[k]) return false;
                    continue;
                }
                float t1 = (min[k] - o) / d, t2 = (max[k] - o) / d;
                if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
                if (t1 > enter) { enter = t1; axis = k; }
                exit = Math.Min(exit, t2);
            }
            if (axis < 0 || enter > exit || enter < 0f) return false;
            distance = enter;
            normal[axis] = ray.direction[axis] > 0 ? -1f : 1f;
            return true;
        }

        // a ray against the segment a-b (upright or a point) grown by r
        internal static bool RayCapsule(Ray ray, Vector3 a, Vector3 b, float r, out float distance, out Vector3 normal)
        {
            distance = float.PositiveInfinity;
            normal = Vector3.zero;
            Vector3 o = ray.origin, d = ray.direction;
            if ((o - Closest(o, a, b)).sqrMagnitude <= r * r) return false;
            float t;
            if (RaySphere(o, d, a, r, out t)) distance = t;
            if (RaySphere(o, d, b, r, out t) && t < distance) distance = t;
            // the upright side between the two ends
            float dx = o.x - a.x, dz = o.z - a.z, qa = d.x * d.x + d.z * d.z, qb = 2f * (dx * d.x + dz * d.z), qc = dx * dx + dz * dz - r * r;
            float disc = qb * qb - 4f * qa * qc;
            if (qa > 1e-12f && disc >= 0f)
            {
                t = (-qb - (float)Math.Sqrt(disc)) / (2f * qa);
                float y = o.y + d.y * t;
                if (t >= 0f && y >= a.y && y <= b.y && t < distance) distance = t;
            }
            if (float.IsPositiveInfinity(distance)) return false;
            Vector3 p = o + d * distance;
            normal = (p - Closest(p, a, b)).normalized;
            return true;
        }

        private static bool RaySphere(Vector3 o, Vector3 d, Vector3 c, float r, out float t)
        {
            Vector3 m = o - c;
            float bq = Vector3.Dot(m, d), cq = Vector3.Dot(m, m) - r * r, disc = bq * bq - cq;
            t = -bq - (disc >= 0f ? (float)Math.Sqrt(disc) : 0f);
            return disc >= 0f && t >= 0f;
        }

        private static Vector3 Closest(Vector3 p, Vector3 a, Vector3 b)
        {
            Vector3 ab = b - a;
            float len = Vector3.Dot(ab, ab);
            return len < 1e-12f ? a : a + ab * Mathf.Clamp01(Vector3.Dot(p - a, ab) / len);
        }

        // Moller-Trumbore, both faces
        internal static bool RayTriangle(Ray ray, Vector3 a, Vector3 b, Vector3 c, out float t)
        {
            t = 0f;
            Vector3 e1 = b - a, e2 = c - a, p = Vector3.Cross(ray.direction, e2);
            float det = Vector3.Dot(e1, p);
            if (Math.Abs(det) < 1e-9f) return false;
            Vector3 s = ray.origin - a;
            float u = Vector3.Dot(s, p) / det;
            if (u < 0f || u > 1f) return false;
            Vector3 q = Vector3.Cross(s, e1);
            float v = Vector3.Dot(ray.direction, q) / det;
            if (v < 0f || u + v > 1f) return false;
            t = Vector3.Dot(e2, q) / det;
            return t >= 0f;
        }
    }
}
