// Stand-in for the Unity engine's PlayerPrefs, Resources, WWW and Android bridge classes.
// PlayerPrefs live in a JSON file and Resources in a folder, both set by the host; WWW does
// real HTTP; AndroidJavaObject stands in for a device: it records calls and answers default(T)
// unless a reply was set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// Imitates Unity's PlayerPrefs, Resources, WWW and Android bridge with local files, real HTTP
    /// on the thread pool, and an in-memory log of bridge calls. Loaded resources are cached per
    /// path, null results included, until Folder is set again.
    /// </summary>
    public static class PlayerPrefs
    {
        private static string path;
        private static Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>Host-only: the file that keeps the prefs; its saved values are read at once.</summary>
        public static string FilePath
        {
            get { return path; }
            set
            {
                path = value;
                values = new Dictionary<string, object>();
                if (path == null || !File.Exists(path)) return;
                foreach (JsonProperty p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                {
                    values[p.Name] = p.Value.ValueKind == JsonValueKind.Number ? p.Value.GetInt32() : (object)p.Value.GetString();
                }
            }
        }

        public static bool HasKey(string key) { return values.ContainsKey(key); }

        public static string GetString(string key) { return GetString(key, string.Empty); }

        public static string GetString(string key, string defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
        }

        public static void SetString(string key, string value) { values[key] = value ?? string.Empty; }

        public static int GetInt(string key, int defaultValue)
        {
            return values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
        }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static void DeleteAll()
        {
            values.Clear();
            Save();
        }

        /// <summary>
        /// Writes only when called or through DeleteAll; nothing is saved on quit as Unity does, so
        /// unsaved values are lost when the process ends.
        /// </summary>
        public static void Save()
        {
            if (path != null) File.WriteAllText(path, JsonSerializer.Serialize(values));
        }
    }

    /// <summary>
    /// Reads the folder the host sets: "path.prefab" (a JSON list of component type names, optionally
    /// with "children") gives a GameObject, "path.asset" (type and serialized fields) a
    /// ScriptableObject, "path.json" or "path.txt" a TextAsset, and a folder one blank Sprite per
    /// file for LoadAll&lt;Sprite&gt;.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        private static string folder;

        /// <summary>Host-only: the Resources folder.</summary>
        public static string Folder
        {
            get { return folder; }
            set
            {
                folder = value;
                loaded.Clear();
            }
        }

        public static Object Load(string path)
        {
            if (loaded.TryGetValue(path, out Object cached)) return cached;
            Object result = null;
            string file = Path.Combine(folder ?? ".", path);
            if (File.Exists(file + ".prefab")) result = Prefab(JsonDocument.Parse(File.ReadAllText(file + ".prefab")).RootElement, null);
            else if (File.Exists(file + ".asset")) result = Asset(JsonDocument.Parse(File.ReadAllText(file + ".asset")).RootElement);
            else if (File.Exists(file + ".json")) result = new TextAsset(File.ReadAllText(file + ".json"));
            else if (File.Exists(file + ".txt")) result = new TextAsset(File.ReadAllText(file + ".txt"));
            if (result != null) result.name = Path.GetFileName(path);
            loaded[path] = result;
            return result;
        }

        public static T Load<T>(string path) where T : Object { return Load(path) as T; }

        /// <summary>
        /// Makes one new T per file of any extension, sorted by ordinal name, with no content read,
        /// whereas Unity loads the folder's actual assets of type T.
        /// </summary>
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string dir = Path.Combine(folder ?? ".", path);
            if (!Directory.Exists(dir)) return new T[0];
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }

        internal static Type FindType(string name)
        {
            return AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name)).FirstOrDefault(t => t != null)
                ?? throw new TypeLoadException("No type " + name);
        }

        private static GameObject Prefab(JsonElement json, Transform parent)
        {
            GameObject go = new GameObject(json.TryGetProperty("name", out JsonElement n) ? n.GetString() : "Prefab", true);
            go.transform.parent = parent;
            foreach (JsonElement type in json.GetProperty("components").EnumerateArray()) go.AddComponent(FindType(type.GetString()));
            if (json.TryGetProperty("children", out JsonElement children))
            {
                foreach (JsonElement child in children.EnumerateArray()) Prefab(child, go.transform);
            }
            return go;
        }

        private static Object Asset(JsonElement json)
        {
            Object asset = (Object)Activator.CreateInstance(FindType(json.GetProperty("type").GetString()), true);
            JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
            foreach (JsonProperty p in json.GetProperty("fields").EnumerateObject())
            {
                FieldInfo field = asset.GetType().GetField(p.Name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                field.SetValue(asset, p.Value.Deserialize(field.FieldType, options));
            }
            return asset;
        }
    }

    public class WWW
    {
        private static readonly HttpClient client = new HttpClient();
        private volatile bool done;

        public WWW(string url) : this(url, null, null) { }

        public WWW(string url, byte[] postData) : this(url, postData, null) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            Task.Run(() => Send(postData, headers));
        }

        public string url { get; private set; }

        public bool isDone { get { return done; } }

        public string text { get; private set; }

        /// <summary>Null on success; otherwise why the request failed.</summary>
        public string error { get; private set; }

        private async Task Send(byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                HttpRequestMessage request = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, url);
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> h in headers)
                    {
                        if (request.Content != null && h.Key.StartsWith("Content-", StringComparison.OrdinalIgnoreCase))
                        {
                            request.Content.Headers.Remove(h.Key);
                            request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                        else
                        {
                            request.Headers.TryAddWithoutValidation(h.Key, h.Value);
                        }
                    }
                }
                using (HttpResponseMessage response = await client.SendAsync(request))
                {
                    text = await response.Content.ReadAsStringAsync();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.Message;
                text = string.Empty;
            }
            done = true;
        }

        public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
    }

    public class AndroidJavaObject
    {
        /// <summary>Host-only: every call made, as "class.method(args)".</summary>
        public static readonly List<string> Calls = new List<string>();

        /// <summary>Host-only: the answer a method name gives; default(T) where none is set.</summary>
        public static readonly Dictionary<string, object> Replies = new Dictionary<string, object>();

        private readonly string className;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            // AndroidJavaClass also comes through here, so it logs "name.new()", although Unity's
            // AndroidJavaClass makes no Java instance.
            Record("new", args);
        }

        public void Call(string methodName, params object[] args) { Record(methodName, args); }

        public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }

        public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }

        public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, null); }

        private T Answer<T>(string name, object[] args)
        {
            Record(name, args);
            // Replies are keyed by member name alone, for any class and any arguments, instead of
            // calling into Java; a reply of the wrong type throws InvalidCastException.
            return Replies.TryGetValue(name, out object reply) ? (T)reply : default(T);
        }

        private void Record(string name, object[] args)
        {
            Calls.Add(className + "." + name + (args == null ? "" : "(" + string.Join(", ", args.Select(a => a ?? "null")) + ")"));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
