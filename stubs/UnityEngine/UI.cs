// Stand-in for the Unity engine: UnityEvent, the UI components (UnityEngine.UI) and EventSystems.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase
    {
        // calls wired in the inspector (the layout): target object, component type name, method, argument
        internal readonly List<Tuple<Object, string, string, string>> persistent = new List<Tuple<Object, string, string, string>>();

        internal void AddPersistent(Object target, string component, string method, string arg)
        {
            persistent.Add(Tuple.Create(target, component, method, arg));
        }

        internal void CopyPersistent(UnityEventBase from, Dictionary<Object, Object> map)
        {
            foreach (var p in from.persistent)
            {
                Object mapped;
                persistent.Add(Tuple.Create(map.TryGetValue(p.Item1, out mapped) ? mapped : p.Item1, p.Item2, p.Item3, p.Item4));
            }
        }

        protected void InvokePersistent(object arg)
        {
            foreach (var p in persistent.ToArray())
            {
                GameObject go = p.Item1 as GameObject ?? (p.Item1 as Component)?.gameObject;
                if (go == null) continue;
                object target = p.Item2 == "GameObject" ? (object)go : go.GetComponents<Component>().FirstOrDefault(c => c.GetType().Name == p.Item2 || c.GetType().FullName == p.Item2);
                if (target == null) continue;
                object value = arg;
                if (p.Item4 != null) value = p.Item4 == "true" ? (object)true : p.Item4 == "false" ? (object)false : p.Item4;
                Engine.CallMethod(target, p.Item3, value);
            }
        }
    }

    public class UnityEvent : UnityEventBase
    {
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }
        public void RemoveAllListeners() { calls.Clear(); }

        public void Invoke()
        {
            InvokePersistent(null);
            foreach (UnityAction call in calls.ToArray()) Engine.Call(() => { call(); return null; }, "UnityEvent");
        }
    }

    /// <summary>
    /// This generic event has no AddListener, unlike Unity's, so only calls wired in the layout
    /// reach it.
    /// </summary>
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void RemoveAllListeners() { calls.Clear(); }

        public void Invoke(T0 arg0)
        {
            InvokePersistent(arg0);
            foreach (UnityAction<T0> call in calls.ToArray()) Engine.Call(() => { call(arg0); return null; }, "UnityEvent");
        }
    }
}

namespace UnityEngine.EventSystems
{
    // the scripts name this namespace in using lines only; a using needs a public type in it
    public interface IEventSystemHandler { }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
        public Material material;
    }

    public class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        public string text = string.Empty;
    }

    public class Image : MaskableGraphic
    {
        public Sprite sprite;
        public Sprite overrideSprite;
        public float fillAmount = 1f;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent { }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool> { }

        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool on;

        public bool isOn
        {
            get { return on; }
            set { if (on == value) return; on = value; onValueChanged.Invoke(value); }
        }
    }

    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        public ScrollEvent onValueChanged = new ScrollEvent();
        private float v;

        public float value
        {
            get { return v; }
            set { float c = Mathf.Clamp01(value); if (c == v) return; v = c; onValueChanged.Invoke(c); }
        }
    }

    public class ScrollRect : Behaviour
    {
        public Scrollbar horizontalScrollbar;
    }

    public class InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public enum ContentType { Standard, Password }

        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
        public int characterLimit;
        public ContentType contentType;
        private string value = string.Empty;

        // the field shows its text in its child Text, as Unity's does
        public Text textComponent { get { return transform.Find("Text").GetComponent<Text>(); } set { } }

        public string text
        {
            get { return value; }
            set
            {
                string v = value ?? string.Empty;
                if (characterLimit > 0 && v.Length > characterLimit) v = v.Substring(0, characterLimit);
                bool changed = v != this.value;
                this.value = v;
                textComponent.text = contentType == ContentType.Password ? new string('*', v.Length) : v;
                if (changed) onValueChanged.Invoke(v);
            }
        }
    }
}

namespace UnityEngine
{
    public class Canvas : Behaviour
    {
        public int sortingOrder;
    }
}
