// Stand-in for the Unity engine: what the host program (the player, the tests) drives it with:
// boot a scene, run frames, user input on named objects, and the screen as text.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Host
    {
        // real milliseconds a frame takes at least, so that replies from other threads can arrive
        public static int FrameMilliseconds = 2;

        public static string DataPath { get { return Application.persistentDataPath; } set { Application.dataFolder = value; PlayerPrefs.Reload(); } }
        public static string HostMap { get { return WWW.hostMap; } set { WWW.hostMap = value; } }
        public static string Scene { get { return Engine.sceneName; } }
        public static IReadOnlyList<string> Errors { get { return Engine.errors; } }
        public static IReadOnlyList<string> Log { get { lock (Engine.log) return Engine.log.ToList(); } }
        public static bool Quit { get { return Application.isQuitting; } }

        public static void Boot(string scene)
        {
            Engine.Reset();
            Application.isQuitting = false;
            SceneManagement.SceneManager.LoadScene(scene);
            // the scene loads at the end of the first frame and starts in the second
            Frame();
            Frame();
        }

        public static void Frame()
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (WWW.pending > 0 && sw.ElapsedMilliseconds < 10000) Thread.Sleep(1);
            sw.Restart();
            Engine.Frame();
            int rest = FrameMilliseconds - (int)sw.ElapsedMilliseconds;
            if (rest > 0) Thread.Sleep(rest);
        }

        public static void Run(float seconds)
        {
            float end = Time.time + seconds;
            while (Time.time < end - 1e-4f) Frame();
        }

        // runs frames until the condition holds; false when it did not within the real seconds given
        public static bool RunUntil(Func<bool> condition, float realSeconds = 10f)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!condition())
            {
                if (sw.Elapsed.TotalSeconds > realSeconds) return false;
                Frame();
            }
            return true;
        }

        // ---- finding objects without creating them ----

        public static GameObject Find(string path) { return Engine.FindPath(path); }

        public static bool IsShown(string path)
        {
            GameObject go = Find(path);
            return go != null && go.activeInHierarchy;
        }

        public static string TextOf(string path)
        {
            GameObject go = Find(path);
            if (go == null) return null;
            InputField input = go.components.OfType<InputField>().FirstOrDefault();
            if (input != null) return input.text;
            Text text = go.components.OfType<Text>().FirstOrDefault();
            return text != null ? text.text : null;
        }

        private static GameObject Shown(string path)
        {
            GameObject go = Find(path);
            if (go == null) throw new InvalidOperationException("no object " + path);
            if (!go.activeInHierarchy) throw new InvalidOperationException(path + " is not shown");
            return go;
        }

        // ---- user input ----

        public static void Click(string path)
        {
            GameObject go = Shown(path);
            Button b = go.components.OfType<Button>().FirstOrDefault();
            Toggle toggle = go.components.OfType<Toggle>().FirstOrDefault();
            if (b != null)
            {
                if (!b.interactable) throw new InvalidOperationException(path + " is not interactable");
                // The press goes straight to onClick rather than through an EventSystem raycast as
                // in Unity, so another shown object lying over the button does not stop it; the
                // only checks are that the object is active in the hierarchy and that the button
                // is interactable.
                b.onClick.Invoke();
            }
            else if (toggle != null) toggle.isOn = !toggle.isOn;
            else throw new InvalidOperationException(path + " is not a button");
            Frame();
        }

        public static void Type(string path, string text)
        {
            InputField input = Shown(path).components.OfType<InputField>().FirstOrDefault();
            if (input == null) throw new InvalidOperationException(path + " is not an input field");
            input.text = text;
            // The whole text is placed at once and onEndEdit is raised a single time with it,
            // whereas a user typing in Unity edits the field one character at a time.
            input.onEndEdit.Invoke(input.text);
            Frame();
        }

        public static void Key(string name)
        {
            Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name, true));
            Frame();
        }

        public static void Axis(float h, float v)
        {
            Input.axes["Horizontal"] = h;
            Input.axes["Vertical"] = v;
        }

        public static void Press(string path)
        {
            ETCButton b = Shown(path).components.OfType<ETCButton>().FirstOrDefault();
            if (b == null) throw new InvalidOperationException(path + " is not a joystick button");
            if (!b.activated) throw new InvalidOperationException(path + " is not active");
            b.onDown.Invoke();
            Frame();
            b.onPressed.Invoke();
            Frame();
            b.onUp.Invoke();
            Frame();
        }

        public static void Tap(float x, float y) { Swipe(x, y, x, y); }

        public static void Swipe(float x1, float y1, float x2, float y2)
        {
            Input.Pointer(TouchPhase.Began, new Vector2(x1, y1));
            Frame();
            if (x1 != x2 || y1 != y2)
            {
                for (int i = 1; i <= 3; i++)
                {
                    Input.Pointer(TouchPhase.Moved, new Vector2(x1 + (x2 - x1) * i / 4f, y1 + (y2 - y1) * i / 4f));
                    Frame();
                }
            }
            Input.Pointer(TouchPhase.Ended, new Vector2(x2, y2));
            Frame();
        }

        public static void ApplicationQuit() { Application.Quit(); }

        // ---- the screen ----

        public static string Show(string path = null)
        {
            StringBuilder sb = new StringBuilder();
            if (path != null)
            {
                GameObject go = Find(path);
                if (go == null) return "no object " + path + "\n";
                Dump(go, 0, sb);
            }
            else
            {
                sb.Append("scene ").Append(Engine.sceneName).Append('\n');
                foreach (GameObject root in Engine.roots.ToArray()) Dump(root, 0, sb);
            }
            return sb.ToString();
        }

        private static void Dump(GameObject go, int depth, StringBuilder sb)
        {
            if (!go.activeInHierarchy) return;
            sb.Append(' ', depth * 2).Append(go.name);
            foreach (Component c in go.components)
            {
                if (c is InputField) sb.Append(" <input>");
                else if (c is Text text && text.enabled) sb.Append(" \"").Append(text.text.Replace("\n", "\\n")).Append('"');
                else if (c is TextMesh mesh) sb.Append(" \"").Append(mesh.text).Append('"');
                else if (c is Image image && (image.overrideSprite ?? image.sprite) != null) sb.Append(" {").Append((image.overrideSprite ?? image.sprite).name).Append('}');
                else if (c is Button button) sb.Append(button.interactable ? " <button>" : " <button off>");
            }
            sb.Append('\n');
            foreach (Transform child in go.transform.children.ToArray()) Dump(child.gameObject, depth + 1, sb);
        }
    }
}
