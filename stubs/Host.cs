// Stand-in for the Unity player itself: the player loop, scene loading, Instantiate's copying, and a host hook
// (Register, MarkAsset, Frames, Seconds, Reset) that is not part of the engine's API, for the example and tests only.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;

namespace Stubs
{
    public static class Host
    {
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        internal static List<GameObject> objects = new List<GameObject>();
        internal static bool building;
        internal static int frame;
        internal static string activeScene = "", pendingScene;

        /// <summary>Exceptions thrown by the game's code in the player loop; the engine logs them and goes on.</summary>
        public static readonly List<Exception> Errors = new List<Exception>();

        /// <summary>The live objects of the loaded scenes, in creation order.</summary>
        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed && !Root(g).asset).ToArray(); } }

        public static void Register(string scene, Action build) { scenes[scene] = build; }

        /// <summary>Makes go and what is put under it a prefab: in no scene, never awoken, updated or found, kept across loads.</summary>
        public static GameObject MarkAsset(GameObject go)
        {
            go.asset = true;
            objects.Remove(go);
            return go;
        }

        public static void SetScreen(int width, int height)
        {
            Screen.width = width;
            Screen.height = height;
        }

        /// <summary>Forgets every object, the clock, the unsaved PlayerPrefs and the store's setting, as a new start of the program.</summary>
        public static void Reset(string dataPath = null)
        {
            foreach (GameObject g in objects.ToArray()) DestroyTree(g);
            objects.Clear();
            pendingScene = null;
            activeScene = "";
            frame = 0;
            Time.time = 0;
            Time.timeScale = 1;
            SetScreen(854, 480);
            Errors.Clear();
            PlayerPrefs.Forget();
            if (dataPath != null) Application.persistentDataPath = dataPath;
            UnityEngine.Random.InitState(0);
            StoreClass.pays = false;
        }

        public static void Seconds(float s) { Frames((int)Math.Round(s * 60)); }

        public static void Frames(int n)
        {
            for (int i = 0; i < n; i++) Frame();
        }

        /// <summary>Builds the scene that LoadScene asked for, if any (the engine does it before the next frame).</summary>
        public static void Flush()
        {
            while (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (GameObject g in objects.ToArray())
                {
                    if (!Root(g).kept && !Root(g).asset) DestroyTree(g);
                }
                activeScene = scene;
                int first = objects.Count;
                building = true;
                try
                {
                    scenes[scene]();
                }
                finally
                {
                    building = false;
                }
                foreach (GameObject g in objects.Skip(first).ToArray())
                {
                    if (g.transform.parentT == null) Wake(g);
                }
            }
        }

        static void Frame()
        {
            Flush();
            frame++;
            Time.time += Time.deltaTime;
            foreach (MonoBehaviour mb in Live())
            {
                if (!mb.started && mb.enabled && !mb.destroyed)
                {
                    mb.started = true;
                    if (Call(mb, "Start") is IEnumerator e) mb.StartCoroutine(e);
                }
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started && mb.enabled && !mb.destroyed) Call(mb, "Update");
            }
            foreach (MonoBehaviour mb in Live())
            {
                foreach (Coroutine c in mb.coroutines.ToArray())
                {
                    if (mb.destroyed || !mb.coroutines.Contains(c) || c.frame == frame || Time.time < c.resumeAt) continue;
                    try
                    {
                        c.Step();
                    }
                    catch (Exception ex)
                    {
                        Log(ex);
                        c.done = true;
                    }
                    if (c.done) mb.coroutines.Remove(c);
                }
            }
            foreach (MonoBehaviour mb in Live())
            {
                if (mb.started && mb.enabled && !mb.destroyed) Call(mb, "LateUpdate");
            }
        }

        static List<MonoBehaviour> Live()
        {
            List<MonoBehaviour> live = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray())
            {
                if (!g.destroyed && g.activeInHierarchy && !Root(g).asset) live.AddRange(g.components.OfType<MonoBehaviour>().Where(mb => mb.awoken));
            }
            return live;
        }

        internal static GameObject Root(GameObject g)
        {
            while (g.transform.parentT != null) g = g.transform.parentT.gameObject;
            return g;
        }

        internal static List<GameObject> Tree(GameObject g)
        {
            List<GameObject> all = new List<GameObject> { g };
            foreach (Transform child in g.transform.children.ToArray()) all.AddRange(Tree(child.gameObject));
            return all;
        }

        /// <summary>Awake (once) and OnEnable for the behaviours of g's subtree that are now active in the hierarchy.</summary>
        internal static void Wake(GameObject root)
        {
            if (building || Root(root).asset) return;
            foreach (GameObject g in Tree(root))
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray()) Wake(mb);
            }
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (building || mb.destroyed || Root(mb.gameObject).asset || !mb.gameObject.activeInHierarchy) return;
            if (!mb.awoken)
            {
                mb.awoken = true;
                Call(mb, "Awake");
            }
            if (mb.enabled && !mb.destroyed && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
        }

        internal static void Sleep(List<GameObject> deactivated)
        {
            foreach (GameObject g in deactivated)
            {
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToArray())
                {
                    mb.coroutines.Clear();
                    if (mb.awoken && mb.enabled) Call(mb, "OnDisable");
                }
            }
        }

        /// <summary>
        /// Neither OnDisable nor OnDestroy runs for the destroyed behaviours here, though Unity
        /// calls them on awoken behaviours when their object is destroyed or unloaded with its
        /// scene.
        /// </summary>
        internal static void DestroyTree(GameObject root)
        {
            if (root.transform.parentT != null) root.transform.parentT.children.Remove(root.transform);
            foreach (GameObject g in Tree(root))
            {
                g.destroyed = true;
                foreach (Component c in g.components)
                {
                    c.destroyed = true;
                    if (c is MonoBehaviour mb) mb.coroutines.Clear();
                }
                objects.Remove(g);
            }
        }

        /// <summary>Calls a message method of any access level with no argument, or with the one given.</summary>
        internal static object Call(MonoBehaviour mb, string name, params object[] args)
        {
            MethodInfo m = Find(mb.GetType(), name, args.Length);
            if (m == null) return null;
            try
            {
                return m.Invoke(mb, args);
            }
            catch (TargetInvocationException ex)
            {
                Log(ex.InnerException);
                return null;
            }
        }

        static MethodInfo Find(Type type, string name, int count)
        {
            if (methods.TryGetValue((type, name, count), out MethodInfo found)) return found;
            for (Type t = type; t != null && found == null; t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == count);
            }
            return methods[(type, name, count)] = found;
        }

        static void Log(Exception ex)
        {
            Errors.Add(ex);
            Console.WriteLine("Exception: " + ex);
        }

        /// <summary>Instantiate: copies the object with its children and components; references inside the copy
        /// point at the copy's own parts, and events start without listeners.</summary>
        internal static UnityEngine.Object Clone(UnityEngine.Object original, Vector3? position, Quaternion rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            Dictionary<object, object> map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>()) Remap(c, map);
            if (position.HasValue)
            {
                copy.transform.position = position.Value;
                copy.transform.rotation = rotation;
            }
            if (copy.activeInHierarchy) Wake(copy);
            return (UnityEngine.Object)map[original];
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<object, object> map)
        {
            GameObject g = new GameObject(source.name, null) { active = source.active };
            map[source] = g;
            foreach (Component c in source.components)
            {
                // MemberwiseClone copies every field, private and non-serialized ones too, and
                // shares any non-engine reference, such as a List<int>, with the original. Unity
                // copies only serialized fields, so its copy gets its own list and unserialized
                // fields start at their initial values.
                Component k = (Component)c.Copy();
                g.Attach(k);
                map[c] = k;
                if (k is MonoBehaviour mb)
                {
                    mb.awoken = mb.started = false;
                    mb.coroutines = new List<Coroutine>();
                }
            }
            g.transform.children = new List<Transform>();
            g.transform.parentT = parent;
            if (parent != null) parent.children.Add(g.transform);
            foreach (Transform child in source.transform.children) CopyTree(child.gameObject, g.transform, map);
            return g;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            if (c is Transform) return;
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
            {
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    // Every UnityEvent starts empty here, while Unity's copy keeps the listeners
                    // set in the Inspector and drops only those added at runtime.
                    if (v is UnityEngine.Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(v.GetType()));
                    else if (map.TryGetValue(v, out object k)) f.SetValue(c, k);
                    else if (v is Array a && typeof(UnityEngine.Object).IsAssignableFrom(a.GetType().GetElementType()))
                    {
                        Array b = (Array)a.Clone();
                        for (int i = 0; i < b.Length; i++) b.SetValue(Mapped(b.GetValue(i), map), i);
                        f.SetValue(c, b);
                    }
                    else if (v is IList list && v.GetType().IsGenericType && typeof(UnityEngine.Object).IsAssignableFrom(v.GetType().GetGenericArguments()[0]))
                    {
                        IList l = (IList)Activator.CreateInstance(v.GetType());
                        foreach (object o in list) l.Add(Mapped(o, map));
                        f.SetValue(c, l);
                    }
                }
            }
        }

        static object Mapped(object o, Dictionary<object, object> map)
        {
            return o != null && map.TryGetValue(o, out object k) ? k : o;
        }
    }
}
