// Stand-in for the Unity player loop and input devices: the host's part (Engine, and Input's
// setters), which is not Unity API. The example and the tests run frames, report contacts, feed
// input and reset the world through it. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.AI;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(GameObject target, float at)> doomed = new List<(GameObject, float)>();
        internal static float gameTime;
        internal static string sceneToLoad;
        static readonly List<Routine> routines = new List<Routine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static int frameCount;
        const float Slack = 0.0001f;

        class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public int frame;
            public float resumeAt;
        }

        /// <summary>One frame: Awake and Start, FixedUpdate, Update, coroutines, LateUpdate, agents, Destroy, input, scene load.</summary>
        public static void Frame(float seconds = 0.02f)
        {
            frameCount++;
            Time.deltaTime = seconds * Time.timeScale;
            gameTime += Time.deltaTime;

            // Awake reaches disabled behaviours here as in Unity, but OnEnable and OnDisable are
            // never sent, unlike Unity.
            List<MonoBehaviour> waiting = Behaviours().Where(b => !b.awoken).ToList();
            foreach (MonoBehaviour behaviour in waiting.Where(b => b.gameObject.activeInHierarchy))
            {
                behaviour.awoken = true;
                Call(behaviour, "Awake", null);
            }
            foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy).ToList())
            {
                behaviour.started = true;
                Call(behaviour, "Start", null);
            }

            // FixedUpdate runs once per frame whenever the time scale is positive, while Unity
            // runs it in fixed 0.02 s steps, zero or several times per frame.
            if (Time.timeScale > 0)
            {
                Send("FixedUpdate");
            }
            Send("Update");
            foreach (Routine routine in routines.ToList())
            {
                if (routine.owner.gameObject.destroyed || !routine.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(routine);
                }
                else if (frameCount > routine.frame && gameTime + Slack >= routine.resumeAt)
                {
                    Step(routine);
                }
            }
            Send("LateUpdate");
            foreach (NavMeshAgent agent in Active<NavMeshAgent>().ToList())
            {
                if (agent.enabled)
                {
                    agent.Move();
                }
            }

            foreach (var entry in doomed.Where(d => gameTime + Slack >= d.at).ToList())
            {
                doomed.Remove(entry);
                Kill(entry.target);
            }
            Input.EndFrame();
            if (sceneToLoad != null)
            {
                objects.Where(o => !Root(o).kept).ToList().ForEach(Kill);
                SceneManager.active = sceneToLoad;
                Console.WriteLine("[scene] " + sceneToLoad);
                sceneToLoad = null;
            }
        }

        /// <summary>Frames of 0.02 s until that much time has passed.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Ceiling(seconds / 0.02f - 0.001f); i > 0; i--)
            {
                Frame();
            }
        }

        /// <summary>A contact as the physics engine reports it, sent to both sides.</summary>
        public static void Touch(string message, GameObject a, GameObject b)
        {
            bool collision = message.StartsWith("OnCollision");
            Deliver(a, message, collision ? new Collision(b) : b.GetComponent<Collider>());
            Deliver(b, message, collision ? new Collision(a) : a.GetComponent<Collider>());
        }

        /// <summary>An empty world: no objects, no scene, no preferences, time and gravity and input as at start.</summary>
        public static void Reset()
        {
            objects.ForEach(o => o.destroyed = true);
            objects.Clear();
            doomed.Clear();
            routines.Clear();
            gameTime = 0;
            sceneToLoad = null;
            SceneManager.active = "";
            PlayerPrefs.ints.Clear();
            Time.timeScale = 1;
            Time.deltaTime = 0;
            Physics.gravity = new Vector3(0, -9.81f, 0);
            Input.Reset();
        }

        internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Step(routine);
        }

        static void Step(Routine routine)
        {
            try
            {
                if (!routine.body.MoveNext())
                {
                    routines.Remove(routine);
                    return;
                }
            }
            catch (Exception e)
            {
                Report(e);
                routines.Remove(routine);
                return;
            }
            routine.frame = frameCount;
            routine.resumeAt = routine.body.Current is WaitForSeconds wait ? gameTime + wait.seconds : 0;
        }

        internal static MethodInfo Method(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                methods[(type, name)] = method;
            }
            return method;
        }

        /// <summary>Calls the method with the value where it takes one parameter; an exception is printed and the frame goes on.</summary>
        internal static object Invoke(Component target, MethodInfo method, object value)
        {
            try
            {
                return method.Invoke(target, method.GetParameters().Length == 1 ? new[] { value } : null);
            }
            catch (TargetInvocationException e)
            {
                Report(e.InnerException);
                return null;
            }
        }

        internal static bool Call(MonoBehaviour target, string name, object value)
        {
            MethodInfo method = Method(target.GetType(), name);
            if (method != null)
            {
                Invoke(target, method, value);
            }
            return method != null;
        }

        static void Report(Exception e) => Console.WriteLine(e.GetType().Name + ": " + e.Message);

        /// <summary>The components of type T on objects active in the hierarchy.</summary>
        internal static IEnumerable<T> Active<T>() => objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<T>();

        static IEnumerable<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.components).OfType<MonoBehaviour>();

        static bool Running(MonoBehaviour behaviour)
        {
            return behaviour.started && behaviour.enabled && !behaviour.gameObject.destroyed && behaviour.gameObject.activeInHierarchy;
        }

        static void Send(string name)
        {
            foreach (MonoBehaviour behaviour in Behaviours().ToList())
            {
                if (Running(behaviour))
                {
                    Call(behaviour, name, null);
                }
            }
        }

        static void Deliver(GameObject target, string name, object value)
        {
            // Only started, enabled behaviours receive contacts here, while Unity also sends
            // collision and trigger events to disabled MonoBehaviours.
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().Where(Running).ToList())
            {
                Call(behaviour, name, value);
            }
        }

        static GameObject Root(GameObject o) => o.transform.parent == null ? o : Root(o.transform.parent.gameObject);

        /// <summary>
        /// No OnDisable or OnDestroy is sent here, unlike Unity, which calls them as an object is
        /// destroyed.
        /// </summary>
        static void Kill(GameObject target)
        {
            if (target.destroyed)
            {
                return;
            }
            target.destroyed = true;
            objects.Remove(target);
            target.transform.Adopt(null);
            foreach (Transform child in target.transform)
            {
                Kill(child.gameObject);
            }
        }
    }

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<string> held = new HashSet<string>();
        static readonly HashSet<string> pressed = new HashSet<string>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        static bool clicked;

        public static Vector3 mousePosition { get; private set; }

        public static bool GetMouseButtonDown(int button) => button == 0 && clicked;
        public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
        public static bool GetButton(string buttonName) => held.Contains(buttonName);
        public static bool GetButtonDown(string buttonName) => pressed.Contains(buttonName);

        public static void SetAxis(string axisName, float value) => axes[axisName] = value;

        /// <summary>GetButton while held; GetButtonDown in the first frame held.</summary>
        public static void SetButton(string buttonName, bool isHeld)
        {
            if (!isHeld)
            {
                held.Remove(buttonName);
            }
            else if (held.Add(buttonName))
            {
                pressed.Add(buttonName);
            }
        }

        public static void PressKey(KeyCode key) => keys.Add(key);

        public static void Click(Vector3 screenPosition)
        {
            mousePosition = screenPosition;
            clicked = true;
        }

        internal static void EndFrame()
        {
            pressed.Clear();
            keys.Clear();
            clicked = false;
        }

        internal static void Reset()
        {
            axes.Clear();
            held.Clear();
            EndFrame();
            mousePosition = Vector3.zero;
        }
    }
}
