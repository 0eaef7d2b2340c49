// Stand-in for the Unity engine: renderers, camera, lights, audio, animation, physics and NavMesh.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
        public Material[] sharedMaterials = new Material[0];
        public int sortingOrder;
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { public Mesh sharedMesh; }

    public class LineRenderer : Renderer { public void SetPosition(int index, Vector3 p) { } public int positionCount; }

    public class TrailRenderer : Renderer { public float time; public void Clear() { } }

    public class MeshFilter : Component { public Mesh mesh = new Mesh(); public Mesh sharedMesh; }

    public class TextMesh : Component { public string text = string.Empty; public Color color = Color.white; }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Clear() { }
    }

    public enum LightType { Spot, Directional, Point }

    public class Light : Behaviour
    {
        public float range = 10f;
        public float intensity = 1f;
        public float spotAngle = 30f;
        public Color color = Color.white;
        public LightType type;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float orthographicSize = 5f;
        public bool orthographic;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera") ?? GameObject.Find("Main Camera");
                return go.GetComponent<Camera>();
            }
        }

        // the arena is seen from above: screen points map onto the ground plane
        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 at = transform.position + new Vector3((p.x - Screen.width / 2f) / Screen.height * orthographicSize * 2f, 0, (p.y - Screen.height / 2f) / Screen.height * orthographicSize * 2f);
            return new Ray(new Vector3(at.x, at.y, at.z), Vector3.down);
        }

        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            Vector3 d = w - transform.position;
            return new Vector3(d.x * Screen.height / (orthographicSize * 2f) + Screen.width / 2f, d.z * Screen.height / (orthographicSize * 2f) + Screen.height / 2f, 0);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) { return ScreenPointToRay(p).origin; }
    }

    public class AudioListener : Behaviour { public static float volume = 1f; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public bool loop;
        public float volume = 1f;
        public bool playOnAwake = true;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void Pause() { isPlaying = false; }
        public void PlayOneShot(AudioClip c) { }
        public void PlayOneShot(AudioClip c, float volumeScale) { }
    }

    // ---- animation ----

    public class AnimationEvent
    {
        public string functionName;
        public float time;
        public string stringParameter;
        public int intParameter;
        public float floatParameter;
        public Object objectReferenceParameter;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
        public bool legacy;
        internal string parameter;
        internal bool loop;
        internal readonly List<AnimationEvent> eventList = new List<AnimationEvent>();
        public AnimationEvent[] events { get { return eventList.ToArray(); } }
        public void AddEvent(AnimationEvent e) { eventList.Add(e); }
    }

    public class RuntimeAnimatorController : Object
    {
        internal readonly List<AnimationClip> clips = new List<AnimationClip>();
        public AnimationClip[] animationClips { get { return clips.ToArray(); } }
    }

    public struct AnimatorStateInfo
    {
        internal string stateName;
        public float normalizedTime;
        public float length;
        public bool IsName(string name) { return stateName == name; }
    }

    // plays the clips of its controller: the first clip is the default state, a clip whose
    // parameter is set to true or non-zero starts, its events reach the object as messages at
    // their times, and a clip that is not looped goes back to the default state when it ends
    public class Animator : Behaviour
    {
        internal static readonly List<Animator> all = new List<Animator>();

        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        public bool applyRootMotion;
        public bool isInitialized { get { return runtimeAnimatorController != null; } }
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state = string.Empty;
        internal float stateTime;
        private int firedEvents;

        public Animator() { all.Add(this); }

        public void SetInteger(string name, int value) { Set(name, value, value != 0); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { Set(name, value, value); }
        public void SetTrigger(string name) { Set(name, true, true); }
        public void ResetTrigger(string name) { parameters.Remove(name); }
        public int GetInteger(string name) { object v; return parameters.TryGetValue(name, out v) ? (int)v : 0; }
        public float GetFloat(string name) { object v; return parameters.TryGetValue(name, out v) ? (float)v : 0f; }
        public bool GetBool(string name) { object v; return parameters.TryGetValue(name, out v) && (bool)v; }

        private void Set(string name, object value, bool on)
        {
            parameters[name] = value;
            AnimationClip clip = runtimeAnimatorController == null ? null : runtimeAnimatorController.clips.FirstOrDefault(c => c.parameter == name);
            if (clip != null && on && State != clip.name) Play(clip.name);
        }

        private string State
        {
            get
            {
                if (state.Length == 0 && runtimeAnimatorController != null && runtimeAnimatorController.clips.Count > 0) Play(runtimeAnimatorController.clips[0].name);
                return state;
            }
        }

        public void Play(string stateName) { Play(stateName, -1, 0f); }
        public void Play(string stateName, int layer) { Play(stateName, layer, 0f); }

        public void Play(string stateName, int layer, float normalizedTime)
        {
            state = stateName;
            stateTime = Time.time;
            firedEvents = 0;
        }

        private AnimationClip Clip { get { return runtimeAnimatorController == null ? null : runtimeAnimatorController.clips.FirstOrDefault(c => c.name == State); } }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            AnimationClip clip = Clip;
            float length = clip != null ? clip.length : 1f;
            return new AnimatorStateInfo { stateName = State, normalizedTime = (Time.time - stateTime) * speed / length, length = length };
        }

        internal static void Tick()
        {
            all.RemoveAll(a => a.destroyed);
            foreach (Animator a in all.ToArray())
            {
                if (a.go == null || a.go.template || !a.isActiveAndEnabled) continue;
                AnimationClip clip = a.Clip;
                if (clip == null) continue;
                float t = (Time.time - a.stateTime) * a.speed;
                AnimationEvent[] events = clip.events.OrderBy(e => e.time).ToArray();
                while (a.firedEvents < events.Length && events[a.firedEvents].time <= t && a.Clip == clip)
                {
                    AnimationEvent e = events[a.firedEvents++];
                    a.go.SendMessage(e.functionName, e.stringParameter);
                }
                if (!clip.loop && t >= clip.length && a.Clip == clip) a.Play(a.runtimeAnimatorController.clips[0].name);
            }
        }
    }

    public class Animation : Behaviour
    {
        public AnimationClip clip;
        public bool playAutomatically = true;
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { isPlaying = true; return true; }
        public void Stop() { isPlaying = false; }
        public void Stop(string animation) { isPlaying = false; }
        public bool IsPlaying(string animation) { return isPlaying; }
    }

    // ---- physics ----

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
        public Transform transform { get { return collider != null ? collider.transform : null; } }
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
        public Transform transform { get { return collider.transform; } }
        public Rigidbody rigidbody { get { return collider.attachedRigidbody; } }
        public Vector3 relativeVelocity { get; internal set; }
        public ContactPoint[] contacts { get; internal set; } = new ContactPoint[0];
    }

    public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

    [Flags]
    public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126 }

    public class Rigidbody : Component
    {
        public float mass = 1f;
        public float drag;
        public float angularDrag = 0.05f;
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public RigidbodyConstraints constraints;

        public Vector3 position { get { return transform.position; } set { transform.position = value; } }
        public Quaternion rotation { get { return transform.rotation; } set { transform.rotation = value; } }

        public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }

        public void AddForce(Vector3 force, ForceMode mode)
        {
            switch (mode)
            {
                case ForceMode.Force: velocity += force / mass * Time.deltaTime; break;
                case ForceMode.Acceleration: velocity += force * Time.deltaTime; break;
                case ForceMode.Impulse: velocity += force / mass; break;
                default: velocity += force; break;
            }
        }

        public void MovePosition(Vector3 p) { transform.position = p; }
        public void MoveRotation(Quaternion r) { transform.rotation = r; }
        public void Sleep() { velocity = Vector3.zero; }
        public void WakeUp() { }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public PhysicMaterial material;
        public Rigidbody attachedRigidbody { get { Transform t = transform; while (t != null) { Rigidbody r = t.gameObject.components.OfType<Rigidbody>().FirstOrDefault(); if (r != null) return r; t = t.parent; } return null; } }

        public virtual bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = new RaycastHit();
            return false;
        }
    }

    public class SphereCollider : Collider { public float radius = 0.5f; public Vector3 center; }
    public class CapsuleCollider : Collider { public float radius = 0.5f; public float height = 2f; public Vector3 center; }
    public class BoxCollider : Collider { public Vector3 size = Vector3.one; public Vector3 center; }
    public class MeshCollider : Collider { public Mesh sharedMesh; public bool convex; }

    public struct LayerMask
    {
        public int value;
        public static int GetMask(params string[] layerNames) { return -1; }
        public static int NameToLayer(string layerName) { return 0; }
        public static implicit operator int(LayerMask m) { return m.value; }
        public static implicit operator LayerMask(int v) { return new LayerMask { value = v }; }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        internal static void Simulate(float dt) { }

        public static void IgnoreCollision(Collider a, Collider b) { IgnoreCollision(a, b, true); }
        public static void IgnoreCollision(Collider a, Collider b, bool ignore) { }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, float.PositiveInfinity); }
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance) { return Raycast(ray, out hitInfo, maxDistance, -1); }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = new RaycastHit();
            return false;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, float.PositiveInfinity);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Raycast(new Ray(origin, direction), out hitInfo, maxDistance);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance)
        {
            RaycastHit hit;
            return Raycast(new Ray(origin, direction), out hit, maxDistance);
        }
    }
}

namespace UnityEngine.AI
{
    public struct NavMeshHit
    {
        public Vector3 position;
        public bool hit;
        public float distance;
    }

    public class NavMeshTriangulation
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] indices = new int[0];
        public int[] areas = new int[0];
    }

    public static class NavMesh
    {
        public const int AllAreas = -1;

        public static bool SamplePosition(Vector3 sourcePosition, out NavMeshHit hit, float maxDistance, int areaMask)
        {
            hit = new NavMeshHit { position = sourcePosition, hit = true };
            return true;
        }

        public static NavMeshTriangulation CalculateTriangulation() { return new NavMeshTriangulation(); }
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float acceleration = 8f;
        public float stoppingDistance;
        public float radius = 0.5f;
        public bool updateRotation = true;
        public bool updatePosition = true;
        public bool autoBraking = true;
        public bool isStopped;
        public Vector3 velocity;
        public Vector3 destination { get; set; }
        public bool hasPath { get; internal set; }
        public bool pathPending { get { return false; } }
        public bool isOnNavMesh { get { return true; } }
        public float remainingDistance { get { return hasPath ? Vector3.Distance(transform.position, destination) : 0f; } }

        public bool SetDestination(Vector3 target) { destination = target; hasPath = true; return true; }
        public void ResetPath() { hasPath = false; }
        public bool Warp(Vector3 p) { transform.position = p; return true; }
        public void Stop() { isStopped = true; }
        public void Resume() { isStopped = false; }
        public void Move(Vector3 offset) { transform.position += offset; }
    }

    public class NavMeshObstacle : Behaviour { }
}
