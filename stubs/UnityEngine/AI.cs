// Stand-in for the Unity engine: NavMesh kept plain. A map's walkable area is the rectangles its
// live NavMeshSurface components lay on the ground; an agent walks straight to its destination and
// stays inside the area.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
    }

    public class NavMeshTriangulation
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] indices = new int[0];
    }

    // one walkable rectangle: size.x by size.z around the object's position plus center (scaled
    // by the object's scale, not rotated), at that height; a map may have several
    public class NavMeshSurface : Behaviour
    {
        internal static readonly List<NavMeshSurface> all = new List<NavMeshSurface>();

        public Vector3 center;
        public Vector3 size = new Vector3(10f, 0f, 10f);

        public NavMeshSurface() { all.Add(this); }

        internal static List<NavMeshSurface> Live()
        {
            all.RemoveAll(s => s.destroyed || (s.go != null && s.go.template));
            return all.Where(s => s.go != null && s.isActiveAndEnabled).ToList();
        }

        internal void Rect(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.lossyScale, c = transform.position + Vector3.Scale(s, center);
            Vector3 half = new Vector3(Math.Abs(size.x * s.x), 0f, Math.Abs(size.z * s.z)) / 2f;
            min = c - half;
            max = c + half;
        }
    }

    public static class NavMesh
    {
        // the nearest walkable point within maxDistance
        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit();
            Vector3 p;
            if (!Nearest(sourcePosition, out p) || Vector3.Distance(p, sourcePosition) > maxDistance) return false;
            hit = new NavMeshHit { position = p };
            return true;
        }

        // the walkable rectangles as two triangles each, facing up
        public static NavMeshTriangulation CalculateTriangulation()
        {
            List<Vector3> vertices = new List<Vector3>();
            List<int> indices = new List<int>();
            foreach (NavMeshSurface s in NavMeshSurface.Live())
            {
                Vector3 min, max;
                s.Rect(out min, out max);
                int n = vertices.Count;
                vertices.Add(new Vector3(min.x, min.y, min.z));
                vertices.Add(new Vector3(min.x, min.y, max.z));
                vertices.Add(new Vector3(max.x, min.y, max.z));
                vertices.Add(new Vector3(max.x, min.y, min.z));
                indices.AddRange(new[] { n, n + 1, n + 2, n, n + 2, n + 3 });
            }
            return new NavMeshTriangulation { vertices = vertices.ToArray(), indices = indices.ToArray() };
        }

        // the walkable point nearest to p; false when the map has no walkable area
        internal static bool Nearest(Vector3 p, out Vector3 nearest)
        {
            nearest = p;
            float best = float.PositiveInfinity;
            foreach (NavMeshSurface s in NavMeshSurface.Live())
            {
                Vector3 min, max;
                s.Rect(out min, out max);
                Vector3 q = new Vector3(Mathf.Clamp(p.x, min.x, max.x), min.y, Mathf.Clamp(p.z, min.z, max.z));
                float d = (q - p).sqrMagnitude;
                if (d < best) { best = d; nearest = q; }
            }
            return best < float.PositiveInfinity;
        }
    }

    // walks straight (on the ground plane) to its destination at speed, turning toward where it
    // goes at angularSpeed; stepped once a frame by Physics.Simulate. Disabling it drops its path.
    public class NavMeshAgent : Behaviour
    {
        internal static readonly List<NavMeshAgent> all = new List<NavMeshAgent>();

        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float stoppingDistance;
        public bool updateRotation = true;
        public bool updatePosition = true;
        public bool isStopped;
        public Vector3 velocity;
        private Vector3 target;

        public NavMeshAgent() { all.Add(this); }

        public bool hasPath { get; internal set; }
        public float remainingDistance { get { return hasPath ? Flat(target - transform.position).magnitude : 0f; } }

        // the destination is the walkable point nearest to target
        public bool SetDestination(Vector3 target)
        {
            if (!isActiveAndEnabled) return false;
            Vector3 p;
            this.target = NavMesh.Nearest(target, out p) ? p : target;
            hasPath = true;
            return true;
        }

        public void ResetPath() { hasPath = false; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }

        private static Vector3 Flat(Vector3 v) { return new Vector3(v.x, 0f, v.z); }

        internal static void Tick(float dt)
        {
            all.RemoveAll(a => a.destroyed || (a.go != null && a.go.template));
            foreach (NavMeshAgent a in all.ToArray())
            {
                if (a.go == null) continue;
                a.velocity = Vector3.zero;
                if (!a.isActiveAndEnabled) { a.hasPath = false; continue; }
                if (!a.hasPath || a.isStopped || !a.updatePosition || dt <= 0f) continue;
                Vector3 pos = a.transform.position, to = Flat(a.target - pos);
                float left = to.magnitude - a.stoppingDistance;
                if (left <= 1e-4f) continue;
                Vector3 next = pos + to.normalized * Math.Min(a.speed * dt, left);
                Vector3 onMesh;
                if (NavMesh.Nearest(next, out onMesh)) next = new Vector3(onMesh.x, next.y, onMesh.z);
                Vector3 moved = Flat(next - pos);
                a.transform.position = next;
                a.velocity = moved / dt;
                if (a.updateRotation && moved.sqrMagnitude > 1e-10f)
                    a.transform.rotation = Quaternion.RotateTowards(a.transform.rotation, Quaternion.LookRotation(moved), a.angularSpeed * dt);
            }
        }
    }
}
