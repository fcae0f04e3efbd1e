// Stand-in for the Unity engine's UnityEngine namespace: objects, components, behaviours and their
// messages, resources, player prefs, time, input and the small value types. Unity is not rebuilt;
// this holds only the members the project's scripts call, plus the host's entry (Host).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    // The host's entry: the program that stands in for the Unity player runs frames with RunFrame,
    // presses a key with PressKey, starts clean with Reset and reads every log line from Logged.
    // Scenes are filled in through SceneManager.sceneLoaded.
    public static class Host
    {
        public static event Action<string> Logged;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> pendingStarts = new List<MonoBehaviour>();
        private static readonly List<Object> pendingDestroys = new List<Object>();
        internal static readonly List<Invocation> invokes = new List<Invocation>();
        internal static readonly List<CoroutineRun> coroutines = new List<CoroutineRun>();
        private static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();
        internal static KeyCode pressedKey;
        internal static int pressedFrame = -1;

        // One frame: pending Starts, Update and LateUpdate, due Invokes, coroutine steps, tweens,
        // then the objects destroyed during the frame go.
        public static void RunFrame()
        {
            Time.time += Time.deltaTime;
            Time.frameCount++;
            RunStarts();
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled) Send(b, "Update");
            }
            foreach (MonoBehaviour b in Behaviours())
            {
                if (b.started && b.isActiveAndEnabled) Send(b, "LateUpdate");
            }
            foreach (Invocation call in invokes.ToList())
            {
                if (Time.time < call.due) continue;
                invokes.Remove(call);
                if (!call.target.destroyed) Send(call.target, call.method);
            }
            foreach (CoroutineRun run in coroutines.ToList())
            {
                if (run.owner.destroyed || !run.owner.gameObject.activeInHierarchy)
                {
                    coroutines.Remove(run);
                }
                else if (run.Ready() && !run.Step())
                {
                    coroutines.Remove(run);
                }
            }
            DG.Tweening.Tween.CompleteAll();
            FlushDestroys();
        }

        // Drops every object and all pending work, empties the active scene, forgets the
        // sceneLoaded and Logged handlers and the recorded calls, and has the prefs re-read
        // from disk, so the program can be started again in the same process.
        public static void Reset()
        {
            foreach (GameObject go in objects.ToList())
            {
                go.destroyed = true;
                foreach (Component c in go.components) c.destroyed = true;
            }
            objects.Clear();
            pendingStarts.Clear();
            pendingDestroys.Clear();
            invokes.Clear();
            coroutines.Clear();
            DG.Tweening.Tween.running.Clear();
            Time.time = 0f;
            Time.frameCount = 0;
            pressedFrame = -1;
            SceneManager.Clear();
            Logged = null;
            PrefsStore.Player.Forget();
            PrefsStore.Obscured.Forget();
            Application.openedURLs.Clear();
            GUIUtility.systemCopyBuffer = "";
            Umeng.Analytics.events.Clear();
            UnityEngine.Android.Permission.requests.Clear();
        }

        // The key is down during the next frame only, as when the user presses it once (Android's
        // back button comes as Escape).
        public static void PressKey(KeyCode key)
        {
            pressedKey = key;
            pressedFrame = Time.frameCount + 1;
        }

        internal static void Write(string text)
        {
            Console.Error.WriteLine(text);
            if (Logged != null) Logged(text);
        }

        private static List<MonoBehaviour> Behaviours()
        {
            return objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
        }

        private static void RunStarts()
        {
            for (int round = 0; round < 100; round++)
            {
                List<MonoBehaviour> ready = pendingStarts.Where(b => b.isActiveAndEnabled).ToList();
                if (ready.Count == 0) return;
                foreach (MonoBehaviour b in ready)
                {
                    pendingStarts.Remove(b);
                    b.started = true;
                    Send(b, "Start");
                }
            }
        }

        internal static void Awake(MonoBehaviour b)
        {
            b.awoken = true;
            Send(b, "Awake");
            if (b.isActiveAndEnabled) Send(b, "OnEnable");
            pendingStarts.Add(b);
        }

        internal static void Destroy(Object obj)
        {
            if (obj != null && !pendingDestroys.Contains(obj)) pendingDestroys.Add(obj);
        }

        // Removes the objects destroyed so far, as at the end of the frame, before the screen shows it.
        public static void FlushDestroys()
        {
            while (pendingDestroys.Count > 0)
            {
                Object obj = pendingDestroys[0];
                pendingDestroys.RemoveAt(0);
                DestroyNow(obj);
            }
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj.destroyed) return;
            GameObject go = obj as GameObject;
            Component component = obj as Component;
            if (component is Transform) go = component.gameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) go.Broadcast("OnDisable", true);
                DestroyTree(go);
                if (go.transform.parentTransform != null) go.transform.parentTransform.children.Remove(go.transform);
                go.transform.parentTransform = null;
            }
            else if (component != null)
            {
                MonoBehaviour b = component as MonoBehaviour;
                if (b != null && b.isActiveAndEnabled && b.awoken) Send(b, "OnDisable");
                if (b != null && b.awoken) Send(b, "OnDestroy");
                component.gameObject.components.Remove(component);
                component.destroyed = true;
                pendingStarts.Remove(b);
            }
            else
            {
                obj.destroyed = true;
            }
        }

        private static void DestroyTree(GameObject go)
        {
            foreach (Transform child in go.transform.children.ToList()) DestroyTree(child.gameObject);
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken) Send(b, "OnDestroy");
            }
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
            pendingStarts.RemoveAll(b => b.gameObject == go);
        }

        // A Unity message: the method of that name (public or not) on the behaviour's class or a
        // base class. Exceptions are logged and the run goes on.
        internal static void Send(MonoBehaviour target, string name, params object[] args)
        {
            if (target.destroyed) return;
            MethodInfo method = FindMethod(target.GetType(), name, args.Length);
            if (method == null) return;
            try
            {
                IEnumerator routine = method.Invoke(target, args) as IEnumerator;
                if (routine != null) target.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException ?? e);
            }
            catch (Exception e)
            {
                Debug.LogException(e);
            }
        }

        private static MethodInfo FindMethod(Type type, string name, int argCount)
        {
            string key = type.AssemblyQualifiedName + ":" + name + ":" + argCount;
            MethodInfo found;
            if (methods.TryGetValue(key, out found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount);
            }
            methods[key] = found;
            return found;
        }
    }

    internal sealed class Invocation
    {
        internal MonoBehaviour target;
        internal string method;
        internal float due;
    }

    internal sealed class CoroutineRun
    {
        internal MonoBehaviour owner;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal readonly Coroutine handle = new Coroutine();
        private float wakeTime;
        private Coroutine waitCoroutine;
        private AsyncOperation waitOperation;

        internal bool Ready()
        {
            return Time.time >= wakeTime && (waitCoroutine == null || waitCoroutine.done) && (waitOperation == null || waitOperation.isDone);
        }

        // Runs the routine up to its next yield; false when it has ended (or thrown).
        internal bool Step()
        {
            waitCoroutine = null;
            waitOperation = null;
            while (true)
            {
                IEnumerator top = stack.Peek();
                bool more;
                try
                {
                    more = top.MoveNext();
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    handle.done = true;
                    return false;
                }
                if (!more)
                {
                    stack.Pop();
                    if (stack.Count > 0) continue;
                    handle.done = true;
                    return false;
                }
                object current = top.Current;
                if (current is IEnumerator)
                {
                    stack.Push((IEnumerator)current);
                    continue;
                }
                if (current is WaitForSeconds) wakeTime = Time.time + ((WaitForSeconds)current).seconds;
                waitCoroutine = current as Coroutine;
                waitOperation = current as AsyncOperation;
                return true;
            }
        }
    }

    public class Object
    {
        private string objectName = "";
        internal bool destroyed;

        public virtual string name
        {
            get { return objectName; }
            set { objectName = value; }
        }

        // Destroyed at the end of the frame, as in Unity.
        public static void Destroy(Object obj)
        {
            Host.Destroy(obj);
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? (target as Component).gameObject;
            go.transform.root.gameObject.keep = true;
        }

        // The components of that type on active objects of the scene.
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>().ToArray();
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            return (T)Copy(original, null);
        }

        public static T Instantiate<T>(T original, Transform parent) where T : Object
        {
            return (T)Copy(original, parent);
        }

        // Copies the object with its children and components (a shallow copy of each component's
        // fields; references into the copied tree, also in arrays, point to the copies, events start empty).
        private static Object Copy(Object original, Transform parent)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject source = original as GameObject ?? (original is Component ? ((Component)original).gameObject : null);
            if (source == null) return (Object)original.MemberwiseClone();
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, map);
            if (parent != null) copy.transform.SetParent(parent, false);
            foreach (Component c in map.Values.OfType<Component>())
            {
                for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
                {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        object value = f.GetValue(c);
                        Object target;
                        if (value is Object && map.TryGetValue((Object)value, out target)) f.SetValue(c, target);
                        else if (value is Object[])
                        {
                            Object[] items = (Object[])((Object[])value).Clone();
                            for (int i = 0; i < items.Length; i++)
                            {
                                if (items[i] != null && map.TryGetValue(items[i], out target)) items[i] = target;
                            }
                            f.SetValue(c, items);
                        }
                        else if (value is UnityEngine.Events.UnityEventBase) f.SetValue(c, Activator.CreateInstance(value.GetType()));
                    }
                }
            }
            foreach (MonoBehaviour b in map.Values.OfType<MonoBehaviour>().ToList()) Host.Awake(b);
            return map[original];
        }

        private static GameObject CopyTree(GameObject source, Dictionary<Object, Object> map)
        {
            GameObject go = (GameObject)source.MemberwiseClone();
            go.keep = false;
            go.inScene = true;
            go.components = new List<Component>();
            Host.objects.Add(go);
            map[source] = go;
            foreach (Component c in source.components)
            {
                Component copy = (Component)c.MemberwiseClone();
                copy.owner = go;
                MonoBehaviour b = copy as MonoBehaviour;
                if (b != null)
                {
                    b.awoken = false;
                    b.started = false;
                }
                go.components.Add(copy);
                map[c] = copy;
            }
            go.transform = (Transform)map[source.transform];
            go.transform.parentTransform = null;
            go.transform.children = new List<Transform>();
            foreach (Transform child in source.transform.children)
            {
                GameObject childCopy = CopyTree(child.gameObject, map);
                childCopy.transform.parentTransform = go.transform;
                go.transform.children.Add(childCopy.transform);
            }
            return go;
        }

        public override string ToString()
        {
            return name;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool keep;
        internal bool inScene;
        private bool active = true;

        public GameObject() : this("New Game Object")
        {
        }

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            this.inScene = inScene;
            transform = new RectTransform();
            transform.owner = this;
            components.Add(transform);
            if (inScene) Host.objects.Add(this);
        }

        public Transform transform { get; internal set; }

        public GameObject gameObject
        {
            get { return this; }
        }

        public string tag { get; set; } = "Untagged";

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && !destroyed && (transform.parentTransform == null || transform.parentTransform.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            bool before = activeInHierarchy;
            active = value;
            NotifyActivity(before);
        }

        internal void NotifyActivity(bool before)
        {
            bool after = activeInHierarchy;
            if (before != after) Broadcast(after ? "OnEnable" : "OnDisable", true);
        }

        // Sends a message to the enabled behaviours of this object and of the children that are
        // active themselves.
        internal void Broadcast(string message, bool root)
        {
            if (!root && !active) return;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                if (b.awoken && b.enabled) Host.Send(b, message);
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.Broadcast(message, false);
        }

        // Scenes are not written: a missing object is made blank at the root.
        public static GameObject Find(string name)
        {
            if (name.StartsWith("/")) name = name.Substring(1);
            int slash = name.IndexOf('/');
            string first = slash < 0 ? name : name.Substring(0, slash);
            GameObject found = Host.objects.FirstOrDefault(o => o.name == first && o.activeInHierarchy && (slash < 0 || o.transform.parent == null));
            if (found == null) found = new GameObject(first);
            return slash < 0 ? found : found.transform.Find(name.Substring(slash + 1)).gameObject;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type componentType)
        {
            return AddComponent(componentType, true);
        }

        private Component AddComponent(Type componentType, bool carryReferences)
        {
            if (componentType == null) throw new ArgumentNullException("componentType");
            Component component = (Component)Activator.CreateInstance(componentType, true);
            component.owner = this;
            components.Add(component);
            MonoBehaviour b = component as MonoBehaviour;
            if (b != null && carryReferences) CarryReferences(b);
            if (b != null && inScene) Host.Awake(b);
            return component;
        }

        // A prefab carries the objects its script's fields point at. Prefabs are not written, so
        // an empty serialized field of an object or component type points at a blank child named
        // after the field.
        private void CarryReferences(MonoBehaviour b)
        {
            foreach (FieldInfo field in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!field.IsPublic && !field.IsDefined(typeof(SerializeField), true)) continue;
                if (field.GetValue(b) != null) continue;
                if (field.FieldType != typeof(GameObject) && !CanAdd(field.FieldType)) continue;
                GameObject child = new GameObject(field.Name, inScene);
                child.transform.SetParent(transform, false);
                field.SetValue(b, field.FieldType == typeof(GameObject) ? (object)child : child.AddComponent(field.FieldType, false));
            }
        }

        // The first component of that type; a missing concrete component is added, as the
        // prefab would carry it; a missing interface or abstract one gives null.
        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c));
            if (found == null && CanAdd(type)) found = AddComponent(type);
            return found;
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        internal static bool CanAdd(Type type)
        {
            return typeof(Component).IsAssignableFrom(type) && !type.IsAbstract;
        }

        public T GetComponentInChildren<T>()
        {
            return (T)(object)GetComponentInChildren(typeof(T));
        }

        public Component GetComponentInChildren(Type type)
        {
            Component found = FindInChildren(type);
            if (found == null && CanAdd(type)) found = AddComponent(type);
            return found;
        }

        private Component FindInChildren(Type type)
        {
            Component found = components.FirstOrDefault(c => type.IsInstanceOfType(c));
            foreach (Transform child in transform.children)
            {
                if (found != null) break;
                if (child.gameObject.activeSelf) found = child.gameObject.FindInChildren(type);
            }
            return found;
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component found = t.gameObject.components.FirstOrDefault(c => c is T);
                if (found != null) return (T)(object)found;
            }
            return default(T);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;

        public GameObject gameObject
        {
            get { return owner; }
        }

        public Transform transform
        {
            get { return owner.transform; }
        }

        public override string name
        {
            get { return owner.name; }
            set { owner.name = value; }
        }

        public string tag
        {
            get { return owner.tag; }
            set { owner.tag = value; }
        }

        public T GetComponent<T>()
        {
            return owner.GetComponent<T>();
        }

        public Component GetComponent(Type type)
        {
            return owner.GetComponent(type);
        }

        public T[] GetComponents<T>()
        {
            return owner.GetComponents<T>();
        }

        public T GetComponentInChildren<T>()
        {
            return owner.GetComponentInChildren<T>();
        }

        public Component GetComponentInChildren(Type type)
        {
            return owner.GetComponentInChildren(type);
        }

        public T GetComponentInParent<T>()
        {
            return owner.GetComponentInParent<T>();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public Transform root
        {
            get { return parentTransform == null ? this : parentTransform.root; }
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public void SetParent(Transform parent)
        {
            SetParent(parent, true);
        }

        public void SetParent(Transform parent, bool worldPositionStays)
        {
            bool before = gameObject.activeInHierarchy;
            if (parentTransform != null) parentTransform.children.Remove(this);
            parentTransform = parent;
            if (parent != null) parent.children.Add(this);
            gameObject.NotifyActivity(before);
        }

        public Transform GetChild(int index)
        {
            if (index < 0 || index >= children.Count) throw new UnityException("Transform child out of bounds");
            return children[index];
        }

        public void SetSiblingIndex(int index)
        {
            if (parentTransform == null) return;
            List<Transform> siblings = parentTransform.children;
            siblings.Remove(this);
            siblings.Insert(Math.Max(0, Math.Min(index, siblings.Count)), this);
        }

        // Scenes and prefabs are not written: a missing child on the path ("a/b/c") is made blank.
        public Transform Find(string n)
        {
            Transform t = this;
            foreach (string part in n.Split('/'))
            {
                Transform next = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (next == null)
                {
                    GameObject blank = new GameObject(part, t.gameObject.inScene);
                    blank.transform.SetParent(t, false);
                    next = blank.transform;
                }
                t = next;
            }
            return t;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    // Every GameObject's transform is a RectTransform, so UI code finds it either way.
    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
        public Vector2 anchoredPosition { get; set; }
        public Vector2 offsetMin { get; set; }
        public Vector2 offsetMax { get; set; }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken;

        public bool enabled
        {
            get { return isEnabled; }
            set
            {
                if (isEnabled == value) return;
                bool before = isActiveAndEnabled;
                isEnabled = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (b != null && awoken && before != isActiveAndEnabled) Host.Send(b, value ? "OnEnable" : "OnDisable");
            }
        }

        public bool isActiveAndEnabled
        {
            get { return isEnabled && !destroyed && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs the routine at once up to its first yield, then one step per frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            CoroutineRun run = new CoroutineRun();
            run.owner = this;
            run.stack.Push(routine);
            if (run.Step()) Host.coroutines.Add(run);
            return run.handle;
        }

        public void Invoke(string methodName, float time)
        {
            Invocation call = new Invocation();
            call.target = this;
            call.method = methodName;
            call.due = Time.time + time;
            Host.invokes.Add(call);
        }
    }

    public class ScriptableObject : Object
    {
    }

    public class YieldInstruction
    {
    }

    public sealed class Coroutine : YieldInstruction
    {
        internal bool done;
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message)
        {
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }

    public static class Debug
    {
        public static void LogError(object message)
        {
            Host.Write("Error: " + message);
        }

        public static void LogException(Exception exception)
        {
            Host.Write(exception.ToString());
        }
    }

    public static class Time
    {
        // Game time advances by this fixed step each frame.
        public static float deltaTime
        {
            get { return 0.1f; }
        }

        public static float time { get; internal set; }

        public static int frameCount { get; internal set; }
    }

    // Resources are read from the folder "Resources" next to the program.
    public static class Resources
    {
        // A text file at the path is a TextAsset; anything else is taken for a prefab.
        public static Object Load(string path)
        {
            return (Object)LoadText(path) ?? Prefab(path);
        }

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (systemTypeInstance == typeof(TextAsset)) return LoadText(path);
            if (systemTypeInstance == typeof(GameObject)) return Prefab(path);
            if (systemTypeInstance == typeof(Sprite)) return Sprite.Create(new Texture2D(1, 1), new Rect(0f, 0f, 1f, 1f), new Vector2(0.5f, 0.5f));
            return null;
        }

        public static T Load<T>(string path) where T : Object
        {
            return Load(path, typeof(T)) as T;
        }

        private static TextAsset LoadText(string path)
        {
            foreach (string extension in new[] { ".xml", ".txt", ".bytes" })
            {
                string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + extension);
                if (File.Exists(file))
                {
                    TextAsset asset = new TextAsset(File.ReadAllBytes(file));
                    asset.name = Path.GetFileName(path);
                    return asset;
                }
            }
            return null;
        }

        // Prefabs are not written: a prefab is a blank object, outside the scene, named after the path.
        private static GameObject Prefab(string path)
        {
            return new GameObject(path.Substring(path.LastIndexOf('/') + 1), false);
        }
    }

    public class TextAsset : Object
    {
        private readonly byte[] data;

        public TextAsset(string text) : this(Encoding.UTF8.GetBytes(text))
        {
        }

        internal TextAsset(byte[] data)
        {
            this.data = data;
        }

        public string text
        {
            get
            {
                using (StreamReader reader = new StreamReader(new MemoryStream(data), Encoding.UTF8, true))
                {
                    return reader.ReadToEnd();
                }
            }
        }

        public byte[] bytes
        {
            get { return data; }
        }
    }

    public class Texture
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Nothing is drawn: pixels are not kept.
        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }

        internal void Resize(int w, int h)
        {
            width = w;
            height = h;
        }

        // Images are not imported: an asset loaded and taken as a texture is a blank one.
        public static explicit operator Texture2D(Object asset)
        {
            return asset == null ? null : new Texture2D(1, 1);
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            Sprite sprite = new Sprite();
            sprite.texture = texture;
            sprite.rect = rect;
            return sprite;
        }
    }

    public static class ImageConversion
    {
        // Nothing is decoded: a PNG gives its size to the texture, a JPEG is accepted as it is.
        public static bool LoadImage(Texture2D tex, byte[] data)
        {
            if (data == null || data.Length < 24) return false;
            if (data[0] == 0x89 && data[1] == 0x50 && data[2] == 0x4E && data[3] == 0x47)
            {
                tex.Resize(data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19], data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23]);
                return true;
            }
            return data[0] == 0xFF && data[1] == 0xD8;
        }
    }

    // PlayerPrefs and ObscuredPrefs keep their values in a file under persistentDataPath, written
    // on each change and read again when that folder changes (or after Host.Reset).
    internal sealed class PrefsStore
    {
        internal static readonly PrefsStore Player = new PrefsStore("PlayerPrefs.json");
        internal static readonly PrefsStore Obscured = new PrefsStore("ObscuredPrefs.json");

        private readonly string fileName;
        private string loadedFrom;
        private Dictionary<string, string> values;

        private PrefsStore(string fileName)
        {
            this.fileName = fileName;
        }

        private string FilePath
        {
            get { return Path.Combine(Application.persistentDataPath, fileName); }
        }

        private Dictionary<string, string> Values
        {
            get
            {
                string path = FilePath;
                if (values == null || path != loadedFrom)
                {
                    values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
                    loadedFrom = path;
                }
                return values;
            }
        }

        internal void Forget()
        {
            values = null;
        }

        internal bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        internal void Delete(string key)
        {
            if (Values.Remove(key)) Save();
        }

        internal void Save()
        {
            File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
        }

        // Values are stored with their kind: "i:" or "s:".
        internal void Set(string key, string kind, string value)
        {
            Values[key] = kind + ":" + value;
            Save();
        }

        internal string Get(string key, string kind)
        {
            string stored;
            if (Values.TryGetValue(key, out stored) && stored.StartsWith(kind + ":")) return stored.Substring(kind.Length + 1);
            return null;
        }

        internal int GetInt(string key, int defaultValue)
        {
            string s = Get(key, "i");
            return s == null ? defaultValue : int.Parse(s, System.Globalization.CultureInfo.InvariantCulture);
        }

        internal string GetString(string key, string defaultValue)
        {
            return Get(key, "s") ?? defaultValue;
        }

        internal void SetInt(string key, int value)
        {
            Set(key, "i", value.ToString(System.Globalization.CultureInfo.InvariantCulture));
        }

        internal void SetString(string key, string value)
        {
            Set(key, "s", value);
        }
    }

    public static class PlayerPrefs
    {
        public static bool HasKey(string key) { return PrefsStore.Player.HasKey(key); }
        public static int GetInt(string key) { return PrefsStore.Player.GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return PrefsStore.Player.GetInt(key, defaultValue); }
        public static string GetString(string key) { return PrefsStore.Player.GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return PrefsStore.Player.GetString(key, defaultValue); }
        public static void SetInt(string key, int value) { PrefsStore.Player.SetInt(key, value); }
        public static void SetString(string key, string value) { PrefsStore.Player.SetString(key, value); }
        public static void DeleteKey(string key) { PrefsStore.Player.Delete(key); }
    }

    public static class Application
    {
        // The URLs asked to be opened; nothing is opened.
        public static readonly List<string> openedURLs = new List<string>();

        // The folder named by PERSISTENT_DATA_PATH, else one under the user's home.
        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
                if (string.IsNullOrEmpty(path)) path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".persistent-data");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        public static string version
        {
            get { return "1.0.0"; }
        }

        public static void OpenURL(string url)
        {
            openedURLs.Add(url);
        }
    }

    public static class SystemInfo
    {
        // 32 hex digits derived from the machine's name.
        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(Environment.MachineName))).ToLowerInvariant(); }
        }
    }

    public static class JsonUtility
    {
        private static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, options);
        }
    }

    public static class GUIUtility
    {
        public static string systemCopyBuffer { get; set; } = "";
    }

    public static class Screen
    {
        public static int width
        {
            get { return 1080; }
        }

        public static int height
        {
            get { return 1920; }
        }
    }

    // There is no device: no touches and no mouse; a key is down when the host presses it.
    public static class Input
    {
        public static int touchCount
        {
            get { return 0; }
        }

        public static Touch[] touches
        {
            get { return new Touch[0]; }
        }

        public static Vector3 mousePosition
        {
            get { return new Vector3(0f, 0f, 0f); }
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return key == Host.pressedKey && Time.frameCount == Host.pressedFrame;
        }

        public static bool GetMouseButtonUp(int button)
        {
            return false;
        }
    }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 position { get; set; }
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Ended
    }

    public enum KeyCode
    {
        Tab = 9,
        Escape = 27
    }

    public enum TouchScreenKeyboardType
    {
        Default = 0,
        NumbersAndPunctuation = 2,
        NumberPad = 4
    }

    public enum TextAnchor
    {
        MiddleLeft = 3
    }

    public enum HorizontalWrapMode
    {
        Wrap,
        Overflow
    }

    public static class Mathf
    {
        public static int RoundToInt(float f)
        {
            return (int)Math.Round(f, MidpointRounding.ToEven);
        }

        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b) : this(r, g, b, 1f)
        {
        }

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white { get { return new Color(1f, 1f, 1f, 1f); } }
        public static Color black { get { return new Color(0f, 0f, 0f, 1f); } }
        public static Color red { get { return new Color(1f, 0f, 0f, 1f); } }
    }

    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Rect
    {
        public float x;
        public float y;
        public float width;
        public float height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }
    }
}
