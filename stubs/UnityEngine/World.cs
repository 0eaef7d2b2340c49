// Stand-in for the Unity engine: renderers, camera, audio and animation (physics in
// Physics.cs, NavMesh in AI.cs).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public Material sharedMaterial;
        public Material[] materials = new Material[0];
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }

    public class MeshFilter : Component { public Mesh sharedMesh; }

    public class TextMesh : Component { public string text = string.Empty; }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera") ?? GameObject.Find("Main Camera");
                return go.GetComponent<Camera>();
            }
        }

        // The arena is seen from straight above, screen y (pixels up from the bottom, as Unity
        // counts) along world +z and screen x along world +x: the screen centre (640, 360 on
        // 1280x720) is the camera's x,z and the screen height spans 2 * orthographicSize world
        // units (one pixel is 2 * orthographicSize / Screen.height units). The ray starts at the
        // camera's height and points straight down.
        public Ray ScreenPointToRay(Vector3 p)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y, c.z + (p.y - Screen.height / 2f) * unit), Vector3.down);
        }

        // the inverse: z is the depth below the camera
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            float unit = orthographicSize * 2f / Screen.height;
            Vector3 c = transform.position;
            return new Vector3((w.x - c.x) / unit + Screen.width / 2f, (w.z - c.z) / unit + Screen.height / 2f, c.y - w.y);
        }
    }

    public class AudioListener : Behaviour { }

    public class AudioSource : Behaviour
    {
        public bool mute;
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    // ---- animation ----

    public class AnimationEvent
    {
        public string functionName;
        public float time;
        public string stringParameter;
    }

    public class AnimationClip : Object
    {
        public float length = 1f;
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
        public bool isInitialized { get { return runtimeAnimatorController != null; } }
        internal readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        internal string state = string.Empty;
        internal float stateTime;
        private int firedEvents;

        public Animator() { all.Add(this); }

        public void SetInteger(string name, int value) { Set(name, value, value != 0); }
        public void SetFloat(string name, float value) { parameters[name] = value; }
        public void SetBool(string name, bool value) { Set(name, value, value); }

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
            return new AnimatorStateInfo { stateName = State, normalizedTime = (Time.time - stateTime) * speed / length };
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
        public bool isPlaying { get; private set; }
        public bool Play() { isPlaying = true; return true; }
        public bool Play(string animation) { isPlaying = true; return true; }
    }
}
