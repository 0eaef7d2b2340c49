// Stand-in for the Unity engine's scenes and prefabs: reads the plain layout files shipped under
// Assets/Layout (*.layout) and builds them.
//
// A file holds sections: "== scene NAME", "== prefab PATH" (what Resources.Load(PATH) gives) or
// "== controller NAME" (an animator controller). Below a scene or prefab, one object a line, two
// spaces of indent a level: "Name" or "Name : item ; item ...". An item is "!inactive",
// "tag=T", "pos=(x,y,z)" or a component "Type" or "Type(field=value, ...)". A value is "text",
// a number, true/false, an enum name, (x,y,z), @Path/To/Object (a reference from the top of the
// scene or prefab), @Path>Component.method(arg) (a call wired to an event), or a bare name (a
// blank asset: sprite, clip, controller...).
// Below a controller, one clip a line: "Clip Name : length ; loop ; param=name"; the first clip
// is the default state.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    internal static class Layout
    {
        private class Node
        {
            public string name;
            public List<string> items = new List<string>();
            public List<Node> children = new List<Node>();
        }

        private class Section
        {
            public string kind, name;
            public List<Node> roots = new List<Node>();
            public List<string> lines = new List<string>();
        }

        private static List<Section> sections;
        private static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        private static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static void Clear()
        {
            prefabs.Clear();
            assets.Clear();
        }

        private static List<Section> Sections
        {
            get
            {
                if (sections != null) return sections;
                sections = new List<Section>();
                string dir = System.IO.Path.Combine(Application.dataPath, "Layout");
                if (!Directory.Exists(dir)) return sections;
                foreach (string file in Directory.GetFiles(dir, "*.layout", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    Section cur = null;
                    List<Node> stack = new List<Node>();
                    foreach (string raw in File.ReadAllLines(file))
                    {
                        string line = raw.TrimEnd();
                        if (line.Trim().Length == 0 || line.TrimStart().StartsWith("#")) continue;
                        if (line.StartsWith("== "))
                        {
                            string[] head = line.Substring(3).Trim().Split(new[] { ' ' }, 2);
                            cur = new Section { kind = head[0], name = head[1].Trim() };
                            sections.Add(cur);
                            stack.Clear();
                            continue;
                        }
                        if (cur == null) continue;
                        cur.lines.Add(line.Trim());
                        int depth = (line.Length - line.TrimStart().Length) / 2;
                        Node node = ParseNode(line.Trim());
                        if (depth == 0) cur.roots.Add(node);
                        else stack[depth - 1].children.Add(node);
                        while (stack.Count > depth) stack.RemoveAt(stack.Count - 1);
                        stack.Add(node);
                    }
                }
                return sections;
            }
        }

        private static Node ParseNode(string line)
        {
            Node n = new Node();
            int i = line.IndexOf(" : ", StringComparison.Ordinal);
            n.name = i < 0 ? line : line.Substring(0, i).Trim();
            if (i >= 0) n.items = Split(line.Substring(i + 3), ';');
            return n;
        }

        // splits at a separator that stands outside quotes and brackets
        internal static List<string> Split(string s, char sep)
        {
            List<string> parts = new List<string>();
            StringBuilder cur = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            for (int i = 0; i < s.Length; i++)
            {
                char c = s[i];
                if (quoted)
                {
                    cur.Append(c);
                    if (c == '\\' && i + 1 < s.Length) cur.Append(s[++i]);
                    else if (c == '"') quoted = false;
                    continue;
                }
                if (c == '"') quoted = true;
                else if (c == '(' || c == '[') depth++;
                else if (c == ')' || c == ']') depth--;
                else if (c == sep && depth == 0)
                {
                    parts.Add(cur.ToString().Trim());
                    cur.Clear();
                    continue;
                }
                cur.Append(c);
            }
            if (cur.ToString().Trim().Length > 0) parts.Add(cur.ToString().Trim());
            return parts;
        }

        private static Section Find(string kind, string name)
        {
            return Sections.LastOrDefault(s => s.kind == kind && string.Equals(s.name, name, StringComparison.OrdinalIgnoreCase));
        }

        internal static string SceneName(string name)
        {
            Section s = Find("scene", name);
            return s != null ? s.name : name;
        }

        internal static List<GameObject> BuildScene(string name)
        {
            Section s = Find("scene", name);
            if (s == null)
            {
                Debug.LogError("Scene '" + name + "' is not in the layout");
                return new List<GameObject>();
            }
            return Build(s, true);
        }

        internal static GameObject Prefab(string path)
        {
            GameObject go;
            if (prefabs.TryGetValue(path, out go)) return go;
            Section s = Find("prefab", path);
            if (s == null) return null;
            go = Build(s, false)[0];
            prefabs[path] = go;
            return go;
        }

        internal static Object Asset(string path, Type type)
        {
            string key = type.FullName + ":" + path;
            Object a;
            if (assets.TryGetValue(key, out a)) return a;
            if (type == typeof(RuntimeAnimatorController)) a = Controller(path);
            else if (type == typeof(GameObject)) a = new GameObject(path.Split('/').Last(), false);
            else a = (Object)Activator.CreateInstance(type, true);
            a.name = path.Split('/').Last();
            assets[key] = a;
            return a;
        }

        // an animator controller: its clips with their lengths, events and the parameter that starts each
        private static RuntimeAnimatorController Controller(string name)
        {
            // A controller here is only a list of clips, each with a length, a loop flag and the
            // parameter that starts it; there are no transitions, layers or blend trees as in a
            // Unity animator controller.
            RuntimeAnimatorController c = new RuntimeAnimatorController { name = name };
            Section s = Find("controller", name);
            if (s == null) return c;
            foreach (string line in s.lines)
            {
                Node n = ParseNode(line);
                AnimationClip clip = new AnimationClip { name = n.name };
                foreach (string item in n.items)
                {
                    if (item.StartsWith("param=")) clip.parameter = item.Substring(6);
                    else if (item == "loop") clip.loop = true;
                    else clip.length = Number(item);
                }
                c.clips.Add(clip);
            }
            return c;
        }

        private static List<GameObject> Build(Section s, bool live)
        {
            bool wasBuilding = Engine.building;
            Engine.building = true;
            List<KeyValuePair<Node, GameObject>> made = new List<KeyValuePair<Node, GameObject>>();
            List<GameObject> roots = new List<GameObject>();
            foreach (Node n in s.roots) roots.Add(Create(n, null, live, made));
            foreach (KeyValuePair<Node, GameObject> pair in made) Configure(pair.Key, pair.Value, roots);
            Engine.building = wasBuilding;
            return roots;
        }

        private static GameObject Create(Node n, Transform parent, bool live, List<KeyValuePair<Node, GameObject>> made)
        {
            GameObject go = new GameObject(n.name, live);
            if (parent != null) go.transform.SetParent(parent, false);
            made.Add(new KeyValuePair<Node, GameObject>(n, go));
            foreach (string item in n.items)
            {
                if (item == "!inactive") go.activeSelfFlag = false;
                else if (!IsProperty(item)) go.AddComponent(ResolveType(item.Split('(')[0].Trim()));
            }
            foreach (Node c in n.children) Create(c, go.transform, live, made);
            return go;
        }

        private static bool IsProperty(string item)
        {
            int eq = item.IndexOf('='), paren = item.IndexOf('(');
            return item.StartsWith("!") || (eq > 0 && (paren < 0 || eq < paren));
        }

        private static void Configure(Node n, GameObject go, List<GameObject> roots)
        {
            foreach (string item in n.items)
            {
                if (item.StartsWith("!")) continue;
                if (IsProperty(item))
                {
                    string key = item.Substring(0, item.IndexOf('=')).Trim(), value = item.Substring(item.IndexOf('=') + 1).Trim();
                    if (key == "tag") go.tag = value;
                    else if (key == "pos") go.transform.localPosition = (Vector3)Convert(value, typeof(Vector3), roots);
                    continue;
                }
                int open = item.IndexOf('(');
                if (open < 0) continue;
                Type type = ResolveType(item.Substring(0, open).Trim());
                Component comp = go.components.Last(c => type.IsInstanceOfType(c));
                foreach (string assign in Split(item.Substring(open + 1, item.LastIndexOf(')') - open - 1), ','))
                {
                    int eq = assign.IndexOf('=');
                    SetMember(comp, assign.Substring(0, eq).Trim(), assign.Substring(eq + 1).Trim(), roots);
                }
            }
        }

        private static void SetMember(Component comp, string member, string value, List<GameObject> roots)
        {
            FieldInfo f = Engine.Fields(comp.GetType()).FirstOrDefault(x => x.Name == member);
            // Unlike Unity's serializer, which fills only fields, a name that matches no field is
            // written through a property, public or not, so that property's setter runs while the
            // layout is built.
            PropertyInfo p = f == null ? comp.GetType().GetProperty(member, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            Type t = f != null ? f.FieldType : p != null ? p.PropertyType : null;
            if (t == null) throw new Exception("layout: " + comp.GetType().Name + " has no member " + member);
            if (typeof(Events.UnityEventBase).IsAssignableFrom(t))
            {
                Events.UnityEventBase ev = (Events.UnityEventBase)(f != null ? f.GetValue(comp) : p.GetValue(comp));
                foreach (string call in Split(value, '|'))
                {
                    // @Path>Component.method(arg)
                    int gt = call.IndexOf('>');
                    string target = call.Substring(1, gt - 1), rest = call.Substring(gt + 1);
                    string arg = null;
                    if (rest.Contains("(")) { arg = rest.Substring(rest.IndexOf('(') + 1).TrimEnd(')').Trim('"'); rest = rest.Substring(0, rest.IndexOf('(')); }
                    int dot = rest.LastIndexOf('.');
                    ev.AddPersistent(Path(target, roots), rest.Substring(0, dot), rest.Substring(dot + 1), arg);
                }
                return;
            }
            object v = Convert(value, t, roots);
            if (f != null) f.SetValue(comp, v);
            else p.SetValue(comp, v);
        }

        private static GameObject Path(string path, List<GameObject> roots)
        {
            string[] parts = path.Split('/');
            GameObject root = roots.FirstOrDefault(r => r.name == parts[0]);
            if (root == null) throw new Exception("layout: no object " + path);
            Transform t = root.transform;
            for (int i = 1; i < parts.Length; i++)
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == parts[i]);
                if (t == null) throw new Exception("layout: no object " + path);
            }
            return t.gameObject;
        }

        private static float Number(string s) { return float.Parse(s.Trim(), CultureInfo.InvariantCulture); }

        private static object Convert(string value, Type t, List<GameObject> roots)
        {
            if (value.StartsWith("@"))
            {
                GameObject go = Path(value.Substring(1), roots);
                if (t == typeof(GameObject)) return go;
                if (t == typeof(Transform) || t == typeof(RectTransform)) return go.transform;
                // For any other type, the component is looked up on the referenced object; when
                // the object has no component of that type, GetComponent's result is stored as it
                // is and no error is raised.
                return go.GetComponent(t);
            }
            if (t == typeof(string))
            {
                string s = value.Trim();
                if (s.StartsWith("\"")) s = s.Substring(1, s.Length - 2).Replace("\\n", "\n").Replace("\\\"", "\"").Replace("\\\\", "\\");
                return s;
            }
            if (t == typeof(bool)) return value == "true";
            if (t == typeof(int)) return int.Parse(value, CultureInfo.InvariantCulture);
            if (t == typeof(float)) return Number(value);
            if (t.IsEnum) return Enum.Parse(t, value);
            if (t == typeof(Vector3) || t == typeof(Vector2) || t == typeof(Color))
            {
                float[] v = value.Trim('(', ')').Split(',').Select(Number).ToArray();
                if (t == typeof(Vector2)) return new Vector2(v[0], v[1]);
                if (t == typeof(Color)) return new Color(v[0], v[1], v[2], v.Length > 3 ? v[3] : 1f);
                return new Vector3(v[0], v[1], v.Length > 2 ? v[2] : 0f);
            }
            if (t.IsArray)
            {
                List<string> items = Split(value.Trim().TrimStart('[').TrimEnd(']'), ',');
                Array arr = Array.CreateInstance(t.GetElementType(), items.Count);
                for (int i = 0; i < items.Count; i++) arr.SetValue(Convert(items[i], t.GetElementType(), roots), i);
                return arr;
            }
            if (typeof(Object).IsAssignableFrom(t)) return Asset(value.Trim('"'), t);
            throw new Exception("layout: cannot read " + value + " as " + t.Name);
        }

        internal static Type ResolveType(string name)
        {
            Type t;
            if (types.TryGetValue(name, out t)) return t;
            try { Assembly.Load("Game"); } catch (Exception) { }
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (a.IsDynamic || a.FullName.StartsWith("System") || a.FullName.StartsWith("Microsoft")) continue;
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types.Where(x => x != null).ToArray(); }
                t = all.FirstOrDefault(x => x.FullName == name) ?? all.FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x));
                if (t != null) break;
            }
            if (t == null) throw new Exception("layout: unknown type " + name);
            types[name] = t;
            return t;
        }
    }
}
