// Stand-in for the Unity engine (UnityEngine). It is not the engine: it holds only the members that src/
// calls, plus the frame loop (Engine) that the host runs, so that the game's scripts run outside Unity.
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

        public static T FindObjectOfType<T>() where T : Object
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Components of type T on the active GameObjects of the loaded scene.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            // Only components are searched, so FindObjectsOfType<GameObject>() finds nothing here,
            // unlike Unity, which returns the active GameObjects.
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }

        static bool IsNull(Object o)
        {
            return ReferenceEquals(o, null) || o.destroyed;
        }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            if (IsNull(a) || IsNull(b))
            {
                return IsNull(a) && IsNull(b);
            }
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public override bool Equals(object other)
        {
            return other is Object o ? this == o : other == null && IsNull(this);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        bool active = true;

        public string tag = "Untagged";

        public Transform transform { get; }

        /// <summary>
        /// Passing typeof(RectTransform) makes a UI object, whose transform is a RectTransform.
        /// </summary>
        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            // Of the types passed, only RectTransform is used and no other component is added,
            // whereas Unity adds a component of each type given.
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Engine.Objects.Add(this);
        }

        public bool activeSelf => active;

        public bool activeInHierarchy => active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public T AddComponent<T>() where T : Component
        {
            T component = Activator.CreateInstance<T>();
            component.gameObject = this;
            components.Add(component);
            if (!Engine.building && component is Behaviour b)
            {
                Engine.Enable(b);
            }
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T[] GetComponents<T>()
        {
            return components.OfType<T>().ToArray();
        }

        public Component GetComponent(Type type)
        {
            return components.FirstOrDefault(type.IsInstanceOfType);
        }

        /// <summary>
        /// OnEnable or OnDisable runs on every behaviour whose active state this changes.
        /// </summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (Engine.building)
            {
                return;
            }
            if (!was && activeInHierarchy)
            {
                Engine.Enable(this);
            }
            else if (was && !activeInHierarchy)
            {
                Engine.Disable(this);
            }
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>
        /// Calls the method, whatever its visibility, on each component that has it.
        /// </summary>
        public void SendMessage(string methodName, object value = null)
        {
            bool received = false;
            foreach (Component c in components.ToArray())
            {
                received |= Engine.Send(c, methodName, value);
            }
            if (!received)
            {
                Debug.Log("SendMessage " + methodName + " has no receiver!");
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        // OnEnable has run and OnDisable has not yet.
        internal bool running;
    }

    public class MonoBehaviour : Behaviour
    {
        internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        internal readonly List<KeyValuePair<string, double>> invokes = new List<KeyValuePair<string, double>>();

        /// <summary>
        /// Runs the routine to its first yield now, then on from the frame loop.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(routine);
            coroutines.Add(coroutine);
            coroutine.Step(this);
            return coroutine;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in coroutines)
            {
                c.done = true;
            }
            coroutines.Clear();
        }

        /// <summary>
        /// Calls the method after that many seconds of scaled time.
        /// </summary>
        public void Invoke(string methodName, float time)
        {
            invokes.Add(new KeyValuePair<string, double>(methodName, Engine.scaledTime + time));
        }

        public void CancelInvoke()
        {
            invokes.Clear();
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;

        internal readonly List<Transform> children = new List<Transform>();

        public Vector3 localPosition = Vector3.zero;

        public Quaternion localRotation = Quaternion.identity;

        public Vector3 localScale = Vector3.one;

        public Transform parent => parentTransform;

        /// <summary>
        /// The local position is kept, so the world position moves with the new parent, whereas
        /// Unity's SetParent keeps the world position by default.
        /// </summary>
        public void SetParent(Transform parent)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        // A child follows its parent's position and rotation; the parent's scale is not applied to it.
        public Vector3 position
        {
            // The parent's rotation does not turn the child's local offset either, whereas Unity
            // rotates and scales that offset by the parent.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Quaternion rotation
        {
            get { return parent == null ? localRotation : parent.rotation * localRotation; }
            set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Coroutine
    {
        readonly IEnumerator routine;

        object wait;

        double due;

        internal bool done;

        internal Coroutine(IEnumerator routine)
        {
            this.routine = routine;
        }

        /// <summary>
        /// A yielded Coroutine or IEnumerator is neither run nor waited for: the routine resumes on
        /// the next frame. Unity waits until that routine ends.
        /// </summary>
        internal bool Ready => wait is WaitForSeconds ? Engine.scaledTime >= due - Engine.Epsilon : !(wait is CustomYieldInstruction y && y.keepWaiting);

        internal void Step(MonoBehaviour owner)
        {
            bool more = false;
            try
            {
                more = routine.MoveNext();
            }
            catch (Exception e)
            {
                Engine.LogException(e, owner, "coroutine");
            }
            if (!more)
            {
                done = true;
                return;
            }
            wait = routine.Current;
            if (wait is WaitForSeconds w)
            {
                due = Engine.scaledTime + w.seconds;
            }
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public class WaitForSecondsRealtime : CustomYieldInstruction
    {
        readonly double due;

        public WaitForSecondsRealtime(float time)
        {
            due = Engine.realTime + time;
        }

        public override bool keepWaiting => Engine.realTime < due - Engine.Epsilon;
    }

    public class WaitWhile : CustomYieldInstruction
    {
        readonly Func<bool> predicate;

        public WaitWhile(Func<bool> predicate)
        {
            this.predicate = predicate;
        }

        public override bool keepWaiting => predicate();
    }

    /// <summary>
    /// The engine's part that the host drives: the loaded scene's objects and the frame loop.
    /// </summary>
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();

        internal const double Epsilon = 1e-6;

        internal static bool building;

        internal static double scaledTime;

        internal static double realTime;

        internal static readonly List<Action> endOfFrame = new List<Action>();

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        static readonly Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// One frame of that many real seconds: Update, tweens, physics, Invoke, coroutines, LateUpdate.
        /// </summary>
        public static void RunFrame(double seconds)
        {
            Time.deltaTime = (float)(seconds * Time.timeScale);
            scaledTime += seconds * Time.timeScale;
            realTime += seconds;

            Message("Update");
            DG.Tweening.Tween.UpdateAll(Time.deltaTime);
            // Physics here is gravity and velocity only, stepped once per frame after Update, with
            // no collisions and no collision messages. Unity steps physics in fixed steps and
            // sends collision messages.
            foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>().Where(r => !r.isKinematic))
            {
                body.velocity = body.velocity + gravity * Time.deltaTime;
                body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
            }
            foreach (MonoBehaviour b in Objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>())
            {
                foreach (var call in b.invokes.ToArray())
                {
                    if (call.Value <= scaledTime + Epsilon && b.invokes.Remove(call) && !b.destroyed)
                    {
                        Send(b, call.Key);
                    }
                }
            }
            foreach (MonoBehaviour b in Running())
            {
                foreach (Coroutine c in b.coroutines.ToArray())
                {
                    if (!c.done && c.Ready && Running(b))
                    {
                        c.Step(b);
                    }
                }
                b.coroutines.RemoveAll(c => c.done);
            }
            Message("LateUpdate");

            foreach (Action action in endOfFrame.ToArray())
            {
                action();
            }
            endOfFrame.Clear();
            Input.EndFrame();
        }

        static MonoBehaviour[] Running()
        {
            return Objects.ToArray().SelectMany(g => g.components).OfType<MonoBehaviour>().Where(Running).ToArray();
        }

        static bool Running(MonoBehaviour b)
        {
            return b.running && b.enabled && b.gameObject.activeInHierarchy;
        }

        static void Message(string name)
        {
            foreach (MonoBehaviour b in Running())
            {
                if (Running(b))
                {
                    Send(b, name);
                }
            }
        }

        internal static void Enable(Behaviour b)
        {
            if (b.enabled && !b.running && b.gameObject.activeInHierarchy)
            {
                b.running = true;
                // Only OnEnable is sent, here and on AddComponent, and Awake and Start are never
                // sent, whereas Unity calls Awake on creation and Start before the first Update.
                Send(b, "OnEnable");
            }
        }

        internal static void Enable(GameObject g)
        {
            if (!g.activeInHierarchy)
            {
                return;
            }
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
            {
                Enable(b);
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Enable(child.gameObject);
            }
        }

        /// <summary>
        /// OnDisable for each running behaviour below g; deactivation stops their coroutines.
        /// </summary>
        internal static void Disable(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToArray())
            {
                if (b.running)
                {
                    b.running = false;
                    (b as MonoBehaviour)?.StopAllCoroutines();
                    Send(b, "OnDisable");
                }
            }
            foreach (Transform child in g.transform.children.ToArray())
            {
                Disable(child.gameObject);
            }
        }

        /// <summary>
        /// Destroys every object of the loaded scene, running OnDisable where it is active.
        /// </summary>
        internal static void DestroyAll()
        {
            foreach (GameObject g in Objects.ToArray())
            {
                if (g.transform.parent == null)
                {
                    Disable(g);
                }
            }
            foreach (GameObject g in Objects)
            {
                // No OnDestroy is sent here, whereas Unity sends it to the unloaded scene's active
                // scripts.
                g.destroyed = true;
                g.components.ForEach(c => c.destroyed = true);
            }
            Objects.Clear();
        }

        /// <summary>
        /// Builds a scene with its messages held back, then runs OnEnable once every field is set.
        /// </summary>
        internal static void Build(Action builder)
        {
            building = true;
            try
            {
                builder();
            }
            finally
            {
                building = false;
            }
            foreach (GameObject g in Objects.ToArray())
            {
                if (g.transform.parent == null)
                {
                    Enable(g);
                }
            }
        }

        internal static bool Send(Component c, string name, object value = null)
        {
            Type type = c.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                for (Type t = type; method == null && t != null; t = t.BaseType)
                {
                    method = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name);
                }
                methods[(type, name)] = method;
            }
            if (method == null)
            {
                return false;
            }
            try
            {
                method.Invoke(c, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                LogException(e.InnerException, c, name);
            }
            return true;
        }

        // As in Unity, an exception in a script is logged and the frame goes on.
        internal static void LogException(Exception e, Component c, string where)
        {
            Debug.Log(e.GetType().Name + ": " + e.Message + " (" + c.GetType().Name + "." + where + " on " + c.gameObject.name + ")");
        }
    }

    public static class Time
    {
        public static float timeScale = 1;

        public static float deltaTime;
    }

    public enum KeyCode
    {
        None,
        Escape,
        F
    }

    /// <summary>
    /// Keys, pointer and tilt, as the host sets them.
    /// </summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        static readonly HashSet<KeyCode> previousKeys = new HashSet<KeyCode>();

        static bool mouseButton;

        public static Vector3 acceleration;

        public static Vector3 mousePosition;

        public static bool GetKey(KeyCode key)
        {
            return keys.Contains(key);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return keys.Contains(key) && !previousKeys.Contains(key);
        }

        public static bool GetMouseButton(int button)
        {
            // Only button 0 exists in this stub, and any other button reads as up, unlike Unity.
            return button == 0 && mouseButton;
        }

        public static void SetKey(KeyCode key, bool down)
        {
            if (down)
            {
                keys.Add(key);
            }
            else
            {
                keys.Remove(key);
            }
        }

        public static void SetMouseButton(bool down)
        {
            mouseButton = down;
        }

        internal static void EndFrame()
        {
            previousKeys.Clear();
            previousKeys.UnionWith(keys);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class Application
    {
        static readonly byte[] BlankPng = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");

        public static bool quitRequested;

        public static string persistentDataPath => Folder("persistent");

        public static string dataPath => Folder("data");

        static string Folder(string name)
        {
            string path = Path.Combine(Path.GetTempPath(), "unity-standin", name);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The renderer's part: at the end of the frame a blank PNG of that name is written into
        /// persistentDataPath.
        /// </summary>
        public static void CaptureScreenshot(string filename)
        {
            Engine.endOfFrame.Add(() =>
            {
                File.WriteAllBytes(Path.Combine(persistentDataPath, filename), BlankPng);
                Debug.Log("Application.CaptureScreenshot: " + filename);
            });
        }

        public static void OpenURL(string url)
        {
            // Only logs the URL, whereas Unity hands it to the system to open.
            Debug.Log("Application.OpenURL: " + url);
        }

        public static void Quit()
        {
            Debug.Log("Application.Quit");
            // Only sets a flag for the host, whereas Unity ends the player.
            quitRequested = true;
        }

        public static void LoadLevel(int index)
        {
            SceneManagement.SceneManager.LoadScene(index);
        }
    }

    public class Animator : Behaviour
    {
        // The triggers set and not yet consumed.
        readonly HashSet<string> triggers = new HashSet<string>();

        public void SetTrigger(string name)
        {
            // A trigger stays set until ResetTrigger, because no state machine runs to consume it
            // as Unity's Animator does.
            triggers.Add(name);
        }

        public void ResetTrigger(string name)
        {
            triggers.Remove(name);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class Collision
    {
        public Collider collider;
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;

        public Vector3 velocity;
    }

    public class AudioSource : Behaviour
    {
        public void Play()
        {
            Debug.Log("AudioSource.Play: " + gameObject.name);
        }
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header)
        {
        }
    }
}
