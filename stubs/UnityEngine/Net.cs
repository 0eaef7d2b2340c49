// Stand-in for the Unity engine: WWW and WWWForm (files and HTTP, with host names mapped to this
// machine by the setting UNITY_HOSTS), JsonUtility, and scene loading.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Encodes form fields, reads local files at once or sends HTTP requests on a background task
    /// after rewriting the host, and fills objects from JSON by reflection. Scene loads are handed
    /// to Engine to carry out later.
    /// </summary>
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value)); }

        public byte[] data { get { return Encoding.UTF8.GetBytes(string.Join("&", fields.Select(f => Uri.EscapeDataString(f.Key) + "=" + Uri.EscapeDataString(f.Value)))); } }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        // host names mapped to addresses on this machine: "name=127.0.0.1:port,other=127.0.0.1"
        internal static string hostMap;
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        // requests still on their way; the host lets them arrive before it runs the next frame
        internal static int pending;
        private volatile bool done;
        private byte[] data;
        private string err;

        public string url { get; private set; }

        public WWW(string url) : this(url, (byte[])null) { }

        public WWW(string url, WWWForm form) : this(url, form.data) { }

        public WWW(string url, byte[] postData)
        {
            this.url = url;
            if (!url.Contains("://") || url.StartsWith("file://"))
            {
                string path = url.StartsWith("file://") ? url.Substring(7) : url;
                try { data = File.ReadAllBytes(path); }
                catch (Exception e) { err = e.Message; data = new byte[0]; }
                done = true;
                return;
            }
            System.Threading.Interlocked.Increment(ref pending);
            Task.Run(async () =>
            {
                try
                {
                    string target = MapHost(url);
                    HttpResponseMessage res;
                    if (postData != null)
                    {
                        ByteArrayContent content = new ByteArrayContent(postData);
                        content.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
                        res = await client.PostAsync(target, content);
                    }
                    else
                    {
                        res = await client.GetAsync(target);
                    }
                    data = await res.Content.ReadAsByteArrayAsync();
                    if (!res.IsSuccessStatusCode) err = (int)res.StatusCode + " " + res.ReasonPhrase;
                }
                catch (Exception e)
                {
                    err = e.Message;
                    data = new byte[0];
                }
                done = true;
                System.Threading.Interlocked.Decrement(ref pending);
            });
        }

        internal static string MapHost(string url)
        {
            Uri uri = new Uri(url);
            string map = hostMap ?? Environment.GetEnvironmentVariable("UNITY_HOSTS") ?? string.Empty;
            foreach (string entry in map.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] kv = entry.Split('=');
                if (kv.Length != 2 || !string.Equals(kv[0].Trim(), uri.Host, StringComparison.OrdinalIgnoreCase)) continue;
                string[] hp = kv[1].Trim().Split(':');
                UriBuilder b = new UriBuilder(uri) { Host = hp[0] };
                if (hp.Length > 1) b.Port = int.Parse(hp[1]);
                return b.Uri.ToString();
            }
            return url;
        }

        public override bool keepWaiting { get { return !done; } }
        /// <summary>
        /// Progress jumps from 0 to 1 here, while Unity also reports values in between during a
        /// download.
        /// </summary>
        public float progress { get { return done ? 1f : 0f; } }
        public string error { get { return done ? err : null; } }
        public byte[] bytes { get { return done ? data : new byte[0]; } }
        public string text { get { return done ? Encoding.UTF8.GetString(data) : string.Empty; } }
        /// <summary>
        /// Nothing is done here. Unity's Dispose also aborts a download still running, while here
        /// the request goes on and sets its result.
        /// </summary>
        public void Dispose() { }
    }

    public static class JsonUtility
    {
        public static T FromJson<T>(string json) { return (T)FromJson(json, typeof(T)); }

        public static object FromJson(string json, Type type)
        {
            // A null or empty string makes JsonDocument.Parse throw here, where Unity's FromJson
            // returns null.
            using (JsonDocument doc = JsonDocument.Parse(json))
                return Read(doc.RootElement, type);
        }

        // fills public fields; like Unity's, a field whose JSON value has another type stays at its default
        private static object Read(JsonElement e, Type type)
        {
            object obj = Activator.CreateInstance(type, true);
            if (e.ValueKind != JsonValueKind.Object) return obj;
            // Only public instance fields are filled; Unity also fills private fields marked
            // SerializeField.
            foreach (FieldInfo f in type.GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                JsonElement v;
                if (!e.TryGetProperty(f.Name, out v)) continue;
                object value;
                if (Value(v, f.FieldType, out value)) f.SetValue(obj, value);
            }
            return obj;
        }

        private static bool Value(JsonElement v, Type t, out object value)
        {
            value = null;
            if (t == typeof(string))
            {
                if (v.ValueKind != JsonValueKind.String) return false;
                value = v.GetString();
                return true;
            }
            if (t == typeof(bool))
            {
                if (v.ValueKind != JsonValueKind.True && v.ValueKind != JsonValueKind.False) return false;
                value = v.GetBoolean();
                return true;
            }
            if (t.IsPrimitive)
            {
                if (v.ValueKind != JsonValueKind.Number) return false;
                value = Convert.ChangeType(v.GetDouble(), t);
                return true;
            }
            if (t.IsArray || (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)))
            {
                if (v.ValueKind != JsonValueKind.Array) return false;
                Type et = t.IsArray ? t.GetElementType() : t.GetGenericArguments()[0];
                IList list = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(et));
                foreach (JsonElement item in v.EnumerateArray())
                {
                    object x;
                    list.Add(Value(item, et, out x) ? x : (et.IsValueType ? Activator.CreateInstance(et) : null));
                }
                if (t.IsArray)
                {
                    Array arr = Array.CreateInstance(et, list.Count);
                    list.CopyTo(arr, 0);
                    value = arr;
                }
                else value = list;
                return true;
            }
            if (v.ValueKind != JsonValueKind.Object) return false;
            value = Read(v, t);
            return true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public enum LoadSceneMode { Single }

    public static class SceneManager
    {
        public static event UnityEngine.Events.UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            // the scene is loaded at the end of the frame
            AsyncOperation op = new AsyncOperation();
            Engine.pendingScene = sceneName;
            Engine.pendingOperation = op;
            return op;
        }

        internal static void RaiseLoaded() { sceneLoaded?.Invoke(new Scene { name = Engine.sceneName }, LoadSceneMode.Single); }
    }
}
