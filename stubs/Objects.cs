// Stand-in for the game engine (UnityEngine): objects, components and the plain services that the scripts
// call. Written from those calls; see Engine.cs for the scene and frame loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
        {
            return Copy(original, null, position, rotation);
        }

        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            // worldPositionStays is ignored and the copy keeps the original's position as is,
            // unlike Unity, which keeps the local position when it is false.
            return Copy(original, parent, null, Quaternion.identity);
        }

        public static void Destroy(Object obj)
        {
            // The argument is cast to GameObject, so a component throws InvalidCastException,
            // where Unity destroys only that component.
            Engine.Destroy((GameObject)obj);
        }

        public static T[] FindObjectsOfType<T>() where T : Component
        {
            return Engine.Components<T>().ToArray();
        }

        internal Object Clone()
        {
            return (Object)MemberwiseClone();
        }

        /// <summary>
        /// Copies the object of a GameObject or a component, its children and its scripts' fields into the
        /// scene, and returns the copy of what was given.
        /// </summary>
        private static T Copy<T>(T original, Transform parent, Vector3? position, Quaternion rotation) where T : Object
        {
            GameObject source = original as GameObject ?? (original as Component).gameObject;
            GameObject copy = source.Copy(parent, position ?? source.transform.position, position.HasValue ? rotation : source.transform.rotation);
            Engine.Awaken(copy);
            return original is Component component ? (T)(Object)copy.components[source.components.IndexOf(component)] : (T)(Object)copy;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public static GameObject Find(string name)
        {
            return Engine.objects.FirstOrDefault(go => go.name == name && go.activeInHierarchy);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(go => go.tag == tag && go.activeInHierarchy);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            Engine.Awaken(this);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            // Inactive children are searched too, unlike Unity's default, which skips inactive
            // objects.
            T found = GetComponent<T>();
            foreach (Transform child in transform.children)
            {
                if (found != null)
                {
                    break;
                }
                found = child.gameObject.GetComponentInChildren<T>();
            }
            return found;
        }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            if (value)
            {
                // No OnEnable is called, unlike Unity; deactivating does call OnDisable.
                Engine.Awaken(this);
            }
            else if (wasActive)
            {
                Engine.Disable(this);
            }
        }

        internal GameObject Copy(Transform parent, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(name) { tag = tag, activeSelf = activeSelf };
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.transform.parent = parent;
            foreach (Component component in components.Skip(1))
            {
                // MemberwiseClone copies fields shallowly, so a reference to an object or
                // component inside the original still points at the original's, where Unity points
                // it at the copy's.
                Component clone = (Component)component.Clone();
                clone.gameObject = copy;
                if (clone is MonoBehaviour behaviour)
                {
                    behaviour.awoken = false;
                    behaviour.started = false;
                }
                copy.components.Add(clone);
            }
            foreach (Transform child in transform.children.ToArray())
            {
                child.gameObject.Copy(copy.transform, child.position, child.rotation);
            }
            return copy;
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

        public T GetComponentInChildren<T>()
        {
            return gameObject.GetComponentInChildren<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.tag == tag;
        }
    }

    public class Transform : Component
    {
        /// <summary>
        /// A plain world position: moving a parent does not move its children, unlike Unity.
        /// </summary>
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it calls neither OnEnable nor OnDisable, unlike Unity.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Run(this, routine);
        }
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new()
        {
            return new T();
        }
    }

    /// <summary>
    /// A box of size around its object's position; a trigger reports overlaps with a body.
    /// </summary>
    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Vector3 size = new Vector3(1, 1, 1);

        internal bool Overlaps(Collider other)
        {
            Vector3 a = transform.position;
            Vector3 b = other.transform.position;
            return Math.Abs(a.x - b.x) * 2 < size.x + other.size.x && Math.Abs(a.y - b.y) * 2 < size.y + other.size.y && Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
    }

    public class Sprite : Object
    {
    }

    public class TextMesh : Component
    {
        public string text;
    }

    /// <summary>
    /// Keeps the values set on it; nothing is animated.
    /// </summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public void SetFloat(string name, float value)
        {
            values[name] = value;
        }

        public void SetBool(string name, bool value)
        {
            values[name] = value;
        }

        public void SetTrigger(string name)
        {
            values[name] = true;
        }
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Play records its clip as playing, and in played for the host to show; no sound is made.
    /// </summary>
    public class AudioSource : Behaviour
    {
        public static readonly List<AudioClip> played = new List<AudioClip>();
        public AudioClip clip;
        public float pitch = 1;
        public bool isPlaying;

        public void Play()
        {
            // isPlaying stays true after the clip would end, unlike Unity.
            isPlaying = true;
            played.Add(clip);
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

    public class CreateAssetMenuAttribute : Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }

    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
    }

    /// <summary>
    /// Keys by the engine's names ("a", "space", "escape", "left"); the host presses and releases them.
    /// </summary>
    public static class Input
    {
        private static readonly HashSet<string> held = new HashSet<string>();
        internal static readonly HashSet<string> down = new HashSet<string>();

        public static bool GetKey(string name)
        {
            return held.Contains(name);
        }

        public static bool GetKeyDown(string name)
        {
            return down.Contains(name);
        }

        public static bool GetKeyDown(KeyCode key)
        {
            return GetKeyDown(key.ToString().ToLowerInvariant());
        }

        public static void Press(string name)
        {
            if (held.Add(name))
            {
                down.Add(name);
            }
        }

        public static void Release(string name)
        {
            held.Remove(name);
        }
    }

    public enum KeyCode
    {
        G,
        Space,
        Escape
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Application
    {
        public static bool quitRequested;

        public static void Quit()
        {
            quitRequested = true;
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            System.Diagnostics.Trace.WriteLine(message);
        }

        public static void LogError(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    /// <summary>
    /// Loads an asset named path where the game ships a file of that name in its Resources folder.
    /// </summary>
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            bool shipped = Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any();
            // Gives a new empty asset bearing only the name, unlike Unity, which loads the file's
            // contents.
            return shipped ? new T { name = path } : null;
        }
    }
}
