// Stand-in for the game engine (UnityEngine), written from the calls of the scripts, the host and the tests:
// scenes that the host's builders fill, messages called by name, the frame order, coroutines on scaled time,
// plain box triggers and velocity. No renderer, no audio output, no editor.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// The host's side: scene builders, loading a scene and stepping one frame.
    /// </summary>
    public static class Engine
    {
        public static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        public static int activeScene { get; private set; } = -1;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static int requested = -1;
        private static readonly List<GameObject> doomed = new List<GameObject>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
        private static bool loading;
        private static double time;
        private static double fixedTime;
        private static int frame;

        private class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public double until;
            public int frame;
        }

        /// <summary>
        /// Every object that the builder creates exists before any Awake runs; Start follows the Awakes.
        /// </summary>
        public static void Load(int index)
        {
            objects.Clear();
            routines.Clear();
            touching.Clear();
            doomed.Clear();
            requested = -1;
            activeScene = index;
            loading = true;
            builders[index]();
            loading = false;
            foreach (GameObject go in objects.ToArray())
            {
                Awaken(go);
            }
            Broadcast(null);
        }

        /// <summary>
        /// Takes an object and its children out of the scene: a builder's prefab, kept for Instantiate to
        /// copy, or a destroyed object at the end of the frame.
        /// </summary>
        public static GameObject Prefab(GameObject go)
        {
            objects.Remove(go);
            foreach (Transform child in go.transform.children)
            {
                Prefab(child.gameObject);
            }
            return go;
        }

        public static void Frame(float seconds = 1f / 60)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Broadcast(null);
            for (fixedTime += Time.deltaTime; fixedTime >= Time.fixedDeltaTime - 1e-6; fixedTime -= Time.fixedDeltaTime)
            {
                Broadcast("FixedUpdate");
                Physics();
            }
            Broadcast("Update");
            foreach (Routine routine in routines.ToArray())
            {
                if (!routine.owner.gameObject.activeInHierarchy || !objects.Contains(routine.owner.gameObject))
                {
                    routines.Remove(routine);
                }
                else if (frame > routine.frame && time >= routine.until)
                {
                    Resume(routine);
                }
            }
            Broadcast("LateUpdate");
            Input.down.Clear();
            foreach (GameObject go in doomed)
            {
                go.transform.parent = null;
                Prefab(go);
            }
            doomed.Clear();
            if (requested >= 0)
            {
                Load(requested);
            }
        }

        internal static IEnumerable<T> Components<T>()
        {
            return objects.Where(go => go.activeInHierarchy).SelectMany(go => go.components.OfType<T>());
        }

        internal static void Destroy(GameObject go)
        {
            doomed.Add(go);
        }

        internal static void Run(MonoBehaviour owner, IEnumerator body)
        {
            Routine routine = new Routine { owner = owner, body = body };
            routines.Add(routine);
            Resume(routine);
        }

        private static void Resume(Routine routine)
        {
            if (!routine.body.MoveNext())
            {
                routines.Remove(routine);
                return;
            }
            routine.frame = frame;
            routine.until = time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0);
        }

        /// <summary>
        /// Awake once for each script of an active object in the scene and of its active children.
        /// </summary>
        internal static void Awaken(GameObject go)
        {
            if (loading || !objects.Contains(go) || !go.activeInHierarchy)
            {
                return;
            }
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!behaviour.awoken)
                {
                    behaviour.awoken = true;
                    Call(behaviour, "Awake", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                Awaken(child.gameObject);
            }
        }

        internal static void Disable(GameObject go)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (behaviour.awoken && behaviour.enabled)
                {
                    Call(behaviour, "OnDisable", null);
                }
            }
            foreach (Transform child in go.transform.children.ToArray())
            {
                if (child.gameObject.activeSelf)
                {
                    Disable(child.gameObject);
                }
            }
        }

        /// <summary>
        /// Reaches the objects active when the phase begins; one activated meanwhile waits for the next.
        /// </summary>
        private static void Broadcast(string message)
        {
            foreach (GameObject go in objects.Where(go => go.activeInHierarchy).ToArray())
            {
                Send(go, message, null);
            }
        }

        /// <summary>
        /// Calls the message on each enabled script of an active object, Start first where it has not run.
        /// </summary>
        private static void Send(GameObject go, string message, Collider other)
        {
            foreach (MonoBehaviour behaviour in go.components.OfType<MonoBehaviour>().ToArray())
            {
                if (!go.activeInHierarchy || !behaviour.enabled || !behaviour.awoken)
                {
                    continue;
                }
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    if (Call(behaviour, "Start", null) is IEnumerator routine)
                    {
                        Run(behaviour, routine);
                    }
                }
                if (message != null)
                {
                    Call(behaviour, message, other);
                }
            }
        }

        private static object Call(MonoBehaviour behaviour, string message, Collider other)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            object[] arguments = method?.GetParameters().Length > 0 ? new object[] { other } : null;
            return method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
        }

        /// <summary>
        /// One fixed step: bodies move by their velocity, then trigger pairs (a trigger and a body) enter,
        /// stay or exit.
        /// </summary>
        private static void Physics()
        {
            foreach (Rigidbody body in Components<Rigidbody>().ToArray())
            {
                body.transform.position += body.velocity * Time.fixedDeltaTime;
            }
            Collider[] colliders = Components<Collider>().Where(c => c.enabled).ToArray();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Length; i++)
            {
                for (int j = i + 1; j < colliders.Length; j++)
                {
                    Collider a = colliders[i];
                    Collider b = colliders[j];
                    bool body = a.GetComponent<Rigidbody>() != null || b.GetComponent<Rigidbody>() != null;
                    if ((a.isTrigger || b.isTrigger) && body && a.Overlaps(b))
                    {
                        now.Add((a, b));
                    }
                }
            }
            foreach ((Collider a, Collider b) in touching.Where(pair => !now.Contains(pair)).ToArray())
            {
                Send(a.gameObject, "OnTriggerExit", b);
                Send(b.gameObject, "OnTriggerExit", a);
            }
            foreach ((Collider a, Collider b) in now)
            {
                string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
                Send(a.gameObject, message, b);
                Send(b.gameObject, message, a);
            }
            touching = now;
        }
    }
}
