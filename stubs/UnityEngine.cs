// Stand-in for the Unity engine (UnityEngine): a plain object model with Unity's message order, the frame
// loop that the example drives, scene loading, coroutines and Invoke on scaled time, PlayerPrefs in a file
// and the Social sign-in service. It renders, simulates and sends nothing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in Unity, a destroyed object tests false.
        public static implicit operator bool(Object obj) { return !ReferenceEquals(obj, null) && !obj.destroyed; }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Copy(original, null, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Copy(original, null, position, rotation);
        }

        /// <summary>
        /// Removal happens at once here, and only a GameObject can be passed; Unity accepts any
        /// Object and delays destruction until the end of the current frame.
        /// </summary>
        public static void Destroy(GameObject obj)
        {
            if (!obj) return;
            if (obj.activeInHierarchy) Engine.SetLive(obj, false);
            Engine.Remove(obj);
        }

        public static void DontDestroyOnLoad(GameObject target) { Engine.kept.Add(target); }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform();
            components.Add(transform);
            transform.gameObject = this;
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public bool activeSelf { get { return active; } }
        public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (was != activeInHierarchy && !Engine.building) Engine.SetLive(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            if (activeInHierarchy && !Engine.building) Engine.Enable(component);
        }

        public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            // A method is matched only by its parameter count, so a parameterless method never
            // receives a message sent with a value; Unity also calls a zero-parameter method in
            // that case.
            MonoBehaviour[] receivers = components.OfType<MonoBehaviour>().Where(b => Engine.Method(b.GetType(), methodName, args.Length) != null).ToArray();
            if (receivers.Length == 0) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
            foreach (MonoBehaviour receiver in receivers) Engine.Call(receiver, methodName, args);
        }

        /// <summary>
        /// Matches the whole name only; Unity also reads a name containing / as a path through the
        /// hierarchy.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy); }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        /// <summary>
        /// Kept apart from position: here setting one does not change the other, while in Unity
        /// localPosition is the position relative to the parent.
        /// </summary>
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Transform parent
        {
            get { return _parent; }
            set
            {
                if (_parent != null) _parent.children.Remove(this);
                _parent = value;
                if (value != null) value.children.Add(this);
            }
        }

        public int childCount { get { return children.Count; } }
        public Transform GetChild(int index) { return children[index]; }

        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            Quaternion turn = Quaternion.AngleAxis(angle, axis);
            position = point + turn * (position - point);
            rotation = turn * rotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public void StartCoroutine(string methodName) { StartCoroutine((IEnumerator)Engine.Call(this, methodName), methodName); }

        public void StopCoroutine(string methodName) { Engine.jobs.RemoveAll(j => j.owner == this && j.name == methodName); }

        public void StartCoroutine(IEnumerator routine, string name = null)
        {
            if (routine == null) return;
            Engine.Job job = new Engine.Job { owner = this, routine = routine, name = name };
            Engine.jobs.Add(job);
            Engine.Advance(job);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.jobs.Add(new Engine.Job { owner = this, action = () => Engine.Call(this, methodName), at = Time.time + time, frame = Engine.frameCount });
        }
    }

    /// <summary>
    /// Not a Unity API: the engine's own loop, which the example drives. A frame sets the time, loads a pending
    /// scene, calls Start, then Update, then runs due Invokes and SDK answers, then due coroutines.
    /// </summary>
    public static class Engine
    {
        public const float Step = 0.125f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Job> jobs = new List<Job>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static string pendingScene;
        internal static bool building;
        internal static int frameCount;

        internal class Job
        {
            public MonoBehaviour owner;
            public IEnumerator routine;
            public string name;
            public Action action;
            public float at;
            public int frame;
        }

        public static string Scene { get; private set; }

        public static void RegisterScene(string name, Action build) { scenes[name] = build; }

        public static void Play(float seconds)
        {
            for (float played = 0; played < seconds; played += Step) Frame();
        }

        public static void Frame()
        {
            frameCount++;
            // Every frame lasts Step scaled by timeScale, so at timeScale 1 one second is 8
            // frames; in Unity deltaTime is the measured length of each frame.
            Time.deltaTime = Step * Time.timeScale;
            Time.time += Time.deltaTime;
            if (pendingScene != null) Load();
            foreach (MonoBehaviour b in Live().ToList())
            {
                if (!b || b.started) continue;
                b.started = true;
                Call(b, "Start");
            }
            foreach (MonoBehaviour b in Live().Where(b => b.started).ToList()) if (b) Call(b, "Update");
            foreach (Job job in jobs.OrderBy(j => j.routine != null).ToList())
            {
                if (!jobs.Contains(job) || frameCount <= job.frame || Time.time < job.at) continue;
                if (job.owner != null && (!job.owner || !job.owner.gameObject.activeInHierarchy)) jobs.Remove(job);
                else if (job.routine != null) Advance(job);
                else
                {
                    jobs.Remove(job);
                    Safely(job.action);
                }
            }
        }

        /// <summary>Destroys every object, loaded or kept, and empties PlayerPrefs: a fresh start.</summary>
        public static void Reset()
        {
            foreach (GameObject root in Roots().Reverse().ToList()) Object.Destroy(root);
            jobs.Clear();
            kept.Clear();
            pendingScene = Scene = null;
            Time.time = 0;
            Time.timeScale = 1;
            PlayerPrefs.DeleteAll();
            Social.localUser.authenticated = true;
            Social.reported.Clear();
            AdSdk.Fill = true;
            ChartboostSDK.Chartboost.Reset();
        }

        /// <summary>Runs an outside SDK's answer on the next frame, as SDKs call back through the engine.</summary>
        internal static void Later(Action answer) { jobs.Add(new Job { action = answer, frame = frameCount }); }

        static IEnumerable<GameObject> Roots() { return objects.Where(o => o.transform.parent == null); }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>());
        }

        static void Load()
        {
            string name = pendingScene;
            pendingScene = null;
            foreach (GameObject root in Roots().Reverse().ToList()) if (!kept.Contains(root)) Object.Destroy(root);
            int first = objects.Count;
            Scene = name;
            building = true;
            scenes[name]();
            building = false;
            foreach (GameObject root in objects.Skip(first).Where(o => o.transform.parent == null && o.active).ToList()) SetLive(root, true);
        }

        internal static void Advance(Job job)
        {
            bool more = false;
            Safely(() => more = job.routine.MoveNext());
            if (!more)
            {
                jobs.Remove(job);
                return;
            }
            WaitForSeconds wait = job.routine.Current as WaitForSeconds;
            // Anything yielded other than WaitForSeconds, WaitForEndOfFrame included, resumes on
            // the next frame here; Unity resumes a WaitForEndOfFrame at the end of the same frame.
            job.at = wait != null ? Time.time + wait.seconds : 0;
            job.frame = frameCount;
        }

        internal static void SetLive(GameObject obj, bool live)
        {
            foreach (Component component in obj.components.ToList())
            {
                if (live) Enable(component);
                else if (component is MonoBehaviour && ((MonoBehaviour)component).awoken) Call(component, "OnDisable");
            }
            foreach (Transform child in obj.transform.children.ToList()) if (child.gameObject.active) SetLive(child.gameObject, live);
        }

        internal static void Enable(Component component)
        {
            MonoBehaviour behaviour = component as MonoBehaviour;
            if (behaviour == null) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake");
            }
            Call(behaviour, "OnEnable");
        }

        internal static void Remove(GameObject obj)
        {
            foreach (Transform child in obj.transform.children.ToList()) Remove(child.gameObject);
            foreach (Component component in obj.components)
            {
                if (component is MonoBehaviour && ((MonoBehaviour)component).awoken) Call(component, "OnDestroy");
                component.destroyed = true;
            }
            obj.destroyed = true;
            obj.transform.parent = null;
            objects.Remove(obj);
            kept.Remove(obj);
        }

        /// <summary>Copies the hierarchy with its components; fields that point inside it point at the copies.</summary>
        internal static GameObject Copy(GameObject original, Transform parent, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            building = true;
            GameObject copy = Clone(original, map);
            building = false;
            // Only public fields are copied, and arrays or lists are shared with the original
            // without remapping; Unity's Instantiate copies every serialized field,
            // [SerializeField] private ones too, and remaps references inside lists and arrays.
            foreach (KeyValuePair<Object, Object> pair in map.Where(p => p.Key is Component && !(p.Key is Transform)))
                foreach (FieldInfo field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
                    field.SetValue(pair.Value, CopyValue(field.GetValue(pair.Key), map));
            copy.name = original.name + "(Clone)";
            copy.transform.parent = parent;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (copy.activeInHierarchy) SetLive(copy, true);
            return copy;
        }

        static GameObject Clone(GameObject original, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(original.name);
            copy.active = original.active;
            copy.transform.position = original.transform.position;
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.rotation = original.transform.rotation;
            map[original] = copy;
            map[original.transform] = copy.transform;
            foreach (Component component in original.components.Where(c => !(c is Transform)))
            {
                Component twin = (Component)Activator.CreateInstance(component.GetType());
                copy.Attach(twin);
                map[component] = twin;
            }
            foreach (Transform child in original.transform.children) Clone(child.gameObject, map).transform.parent = copy.transform;
            return copy;
        }

        static readonly MethodInfo memberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        static object CopyValue(object value, Dictionary<Object, Object> map)
        {
            Object target = value as Object;
            if (target != null) return map.ContainsKey(target) ? map[target] : target;
            // A serializable class of the game's own is copied by value, as Unity serializes it into the copy.
            Type type = value == null ? null : value.GetType();
            // The copy is shallow, so arrays and objects inside the class stay shared; Unity's
            // serialization copies them too.
            if (type != null && type.IsClass && type.Assembly != typeof(object).Assembly && type.IsDefined(typeof(SerializableAttribute), false))
                return memberwiseClone.Invoke(value, null);
            return value;
        }

        internal static MethodInfo Method(Type type, string name, int argCount)
        {
            for (; type != null; type = type.BaseType)
                foreach (MethodInfo method in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (method.Name == name && method.GetParameters().Length == argCount) return method;
            return null;
        }

        /// <summary>Calls a script's method by name, as Unity sends its messages; a missing one is skipped.</summary>
        internal static object Call(object target, string name, params object[] args)
        {
            MethodInfo method = Method(target.GetType(), name, args.Length);
            object result = null;
            if (method != null) Safely(() => result = method.Invoke(target, args));
            return result;
        }

        // An exception in a script is printed and play goes on, as in Unity.
        static void Safely(Action action)
        {
            try { action(); }
            catch (Exception e)
            {
                Exception cause = e is TargetInvocationException ? e.InnerException : e;
                Debug.LogError(cause.GetType().Name + ": " + cause.Message);
            }
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        public override string ToString()
        {
            return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
        }
    }

    public struct Quaternion
    {
        public float x, y, z, w;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double half = angle * Math.PI / 360, sin = Math.Sin(half);
            return new Quaternion((float)(axis.x * sin), (float)(axis.y * sin), (float)(axis.z * sin), (float)Math.Cos(half));
        }

        // Unity's order: around z, then x, then y.
        public static Quaternion Euler(Vector3 euler)
        {
            return AngleAxis(euler.y, Vector3.up) * AngleAxis(euler.x, new Vector3(1, 0, 0)) * AngleAxis(euler.z, new Vector3(0, 0, 1));
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();
        public static int Range(int min, int max) { return generator.Next(min, max); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    public static class Application
    {
        public static int targetFrameRate;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForEndOfFrame { }

    public class Collision { }

    public class Collider : Component { }

    public class NavMeshAgent : Component
    {
        public Vector3 destination;

        public bool SetDestination(Vector3 target)
        {
            destination = target;
            return true;
        }
    }

    /// <summary>Kept in PlayerPrefs.txt in the working directory, so progress survives a restart.</summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values
        {
            get
            {
                if (values == null)
                    values = File.Exists(FileName) ? File.ReadAllLines(FileName).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
                return values;
            }
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values.TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            // Every SetInt rewrites the file here; Unity keeps changes in memory until
            // PlayerPrefs.Save or quitting.
            File.WriteAllLines(FileName, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(FileName);
        }
    }

    /// <summary>The sign-in service: reports are printed and remembered, and always succeed.</summary>
    public static class Social
    {
        public static readonly LocalUser localUser = new LocalUser();
        /// <summary>The last value reported per achievement id or leaderboard.</summary>
        public static readonly Dictionary<string, double> reported = new Dictionary<string, double>();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Report(achievementID, progress, callback); }
        public static void ReportScore(long score, string board, Action<bool> callback) { Report(board, score, callback); }

        static void Report(string id, double value, Action<bool> callback)
        {
            Debug.Log("Social :: " + id + " = " + value);
            reported[id] = value;
            callback(true);
        }
    }

    public class LocalUser
    {
        public bool authenticated = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene loads at the start of the next frame.</summary>
        public static void LoadScene(string sceneName) { Engine.pendingScene = sceneName; }
    }
}
