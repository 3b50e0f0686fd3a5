// Stand-in for the Unity engine's player loop. Host is host-only: the engine has no such class;
// the example (or a test) builds the scene, sets the screen, keys and clicks, and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal readonly MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal object wait;
        internal float resumeAt;
        internal int steppedFrame = -1;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }
    }

    public sealed class WaitForEndOfFrame
    {
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Host-only: runs the scene as the engine's player loop would.</summary>
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> pendingDestroy = new List<Object>();
        private static readonly List<Coroutine> routines = new List<Coroutine>();
        private static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        private static int frame;

        /// <summary>Every line written through Debug, in order.</summary>
        public static readonly List<string> Log = new List<string>();

        /// <summary>When false, Debug lines are only kept in Log.</summary>
        public static bool Echo = true;

        /// <summary>The live objects of the scene.</summary>
        public static IEnumerable<GameObject> Objects { get { return scene.Where(go => !go.destroyed).ToList(); } }

        public static GameObject Find(string name) { return Objects.FirstOrDefault(go => go.name == name); }

        /// <summary>Turns an object tree built by the host into a prefab: out of the scene, never run.</summary>
        public static void MakePrefab(GameObject go)
        {
            go.isAsset = true;
            scene.Remove(go);
            foreach (Transform child in go.transform.children) MakePrefab(child.gameObject);
        }

        /// <summary>Empties the scene and resets time, keys and the screen: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject go in scene) go.destroyed = true;
            scene.Clear();
            pendingDestroy.Clear();
            routines.Clear();
            Log.Clear();
            frame = 0;
            Time.time = 0f;
            Time.deltaTime = 0f;
            Input.Clear();
            GUI.Clear();
            Screen.Set(1080, 1920);
        }

        /// <summary>One frame: Start, Update, coroutines, OnGUI, end-of-frame coroutines, destroys.</summary>
        public static void Frame(float deltaTime)
        {
            frame++;
            // Unity caps Time.deltaTime at Time.maximumDeltaTime; here the frame takes the step as
            // given, so a long pause between frames moves Time.time by its whole length at once.
            Time.deltaTime = deltaTime;
            Time.time += deltaTime;
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started || !Runs(b)) continue;
                b.started = true;
                if (Send(b, "Start") is IEnumerator routine) StartCoroutine(b, routine);
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Runs(b)) Send(b, "Update");
            }
            StepRoutines(false);
            // OnGUI runs once a frame here, while Unity calls it for each GUI event, at least a
            // layout and a repaint pass per frame.
            GUI.Begin();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && Runs(b)) Send(b, "OnGUI");
            }
            GUI.End();
            StepRoutines(true);
            DestroyPending();
            Input.Clear();
        }

        /// <summary>Sends a message (OnApplicationPause, OnApplicationQuit...) to every running behaviour.</summary>
        public static void Broadcast(string message, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours())
            {
                if (Runs(b)) Send(b, message, args);
            }
        }

        /// <summary>Sends a message to the behaviours of one object, as a physics contact does.</summary>
        public static void SendMessage(GameObject target, string message, params object[] args)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (Runs(b)) Send(b, message, args);
            }
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return scene.ToList().SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
        }

        private static bool Runs(MonoBehaviour b)
        {
            return !b.destroyed && b.enabled && b.gameObject.activeInHierarchy && !b.gameObject.isAsset;
        }

        internal static object Send(Component target, string message, params object[] args)
        {
            Type type = target.GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo method))
            {
                for (Type t = type; t != null && method == null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == message && m.GetParameters().Length == args.Length);
                }
                messages[(type, message)] = method;
            }
            if (method == null) return null;
            try
            {
                return method.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                // As in the engine, an exception in a message is logged and the loop goes on.
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            if (b.awoken) return;
            b.awoken = true;
            Send(b, "Awake");
        }

        internal static void AwakeTree(GameObject go)
        {
            if (!go.activeInHierarchy) return;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList()) Awake(b);
            foreach (Transform child in go.transform.children.ToList()) AwakeTree(child.gameObject);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine c = new Coroutine(owner, routine);
            routines.Add(c);
            Step(c);
            return c;
        }

        private static void StepRoutines(bool endOfFrame)
        {
            foreach (Coroutine c in routines.ToList())
            {
                if (c.done || c.steppedFrame == frame && !(c.wait is WaitForEndOfFrame)) continue;
                if (c.owner.destroyed || !c.owner.gameObject.activeInHierarchy)
                {
                    c.done = true;
                    continue;
                }
                if (endOfFrame != c.wait is WaitForEndOfFrame) continue;
                if (c.wait is WaitForSeconds && Time.time < c.resumeAt) continue;
                if (c.wait is Coroutine inner && !inner.done) continue;
                Step(c);
            }
            routines.RemoveAll(c => c.done);
        }

        private static void Step(Coroutine c)
        {
            c.steppedFrame = frame;
            while (c.stack.Count > 0)
            {
                IEnumerator top = c.stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    break;
                }
                if (!more)
                {
                    c.stack.Pop();
                    continue;
                }
                object current = top.Current;
                if (current is IEnumerator nested)
                {
                    c.stack.Push(nested);
                    continue;
                }
                c.wait = current;
                if (current is WaitForSeconds w) c.resumeAt = Time.time + w.seconds;
                return;
            }
            c.done = true;
        }

        private static void DestroyPending()
        {
            while (pendingDestroy.Count > 0)
            {
                Object obj = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    if (go.transform.parent != null) go.transform.parent = null;
                    DestroyTree(go);
                }
                else if (obj is Component component)
                {
                    DestroyComponent(component);
                    component.gameObject.components.Remove(component);
                }
                else
                {
                    obj.destroyed = true;
                }
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
            foreach (Component component in go.components.ToList()) DestroyComponent(component);
            go.destroyed = true;
            scene.Remove(go);
        }

        private static void DestroyComponent(Component component)
        {
            if (component is MonoBehaviour b && b.awoken && !b.destroyed) Send(b, "OnDestroy");
            component.destroyed = true;
        }

        /// <summary>Instantiate: a deep copy of the object's tree, references inside it pointed at the copies.</summary>
        internal static Object Clone(Object original)
        {
            GameObject root = original is GameObject g ? g : ((Component)original).gameObject;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject rootCopy = CopyTree(root, null, map);
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (pair.Key is Component) CopyFields(pair.Key, pair.Value, map, typeof(Component));
            }
            rootCopy.name = root.name + "(Clone)";
            rootCopy.active = root.active;
            AwakeTree(rootCopy);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name, false);
            copy.active = false;
            map[source] = copy;
            foreach (Component component in source.components)
            {
                Component c = component is Transform && !(component is RectTransform)
                    ? copy.transform
                    : (Component)Activator.CreateInstance(component.GetType(), true);
                if (c != copy.transform) copy.Attach(c);
                map[component] = c;
            }
            copy.transform.parent = parent;
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, copy.transform, map);
            copy.active = parent == null ? false : source.active;
            return copy;
        }

        private static void CopyFields(object source, object target, Dictionary<Object, Object> map, Type stopAt)
        {
            for (Type t = source.GetType(); t != null && t != stopAt && t != typeof(object); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (f.IsNotSerialized || !f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) continue;
                    if (!Serializable(f.FieldType)) continue;
                    f.SetValue(target, CopyValue(f.GetValue(source), map));
                }
            }
        }

        private static bool Serializable(Type type)
        {
            if (typeof(Delegate).IsAssignableFrom(type)) return false;
            // Any struct counts here, while Unity serializes a custom struct only when it is
            // marked Serializable; Unity's Instantiate leaves such a field at its default, but
            // here it is copied.
            if (type.IsPrimitive || type.IsEnum || type == typeof(string) || type.IsValueType) return true;
            if (typeof(Object).IsAssignableFrom(type)) return true;
            if (type.IsArray) return Serializable(type.GetElementType());
            // Nested lists and arrays pass this check, while Unity's serializer skips a list or
            // array whose element type is itself a list or array.
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(type.GetGenericArguments()[0]);
            return type.IsSerializable;
        }

        private static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            if (value == null) return null;
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            Type type = value.GetType();
            if (type.IsValueType || value is string) return value;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(type.GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(CopyValue(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(type);
                foreach (object item in list) copy.Add(CopyValue(item, map));
                return copy;
            }
            object result = Activator.CreateInstance(type, true);
            CopyFields(value, result, map, typeof(object));
            return result;
        }
    }
}
