// UnityEngine.cs: a plain stand-in of the Unity engine, not Unity itself. It holds only the members that the
// game's scripts call, so that they build and run outside Unity; Engine.cs runs them frame by frame.
// Nothing here draws, plays a sound or reads a device: each component keeps the state that the scripts set.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static GameObject Instantiate(GameObject original)
        {
            var copy = new GameObject(original.name + "(Clone)");
            copy.transform.position = original.transform.position;
            // Only components other than scripts and the Transform are copied, each shallowly,
            // with no children or rotation; Unity's Instantiate also copies scripts and the whole
            // hierarchy.
            foreach (var component in original.components.Where(c => !(c is MonoBehaviour) && !(c is Transform)))
            {
                copy.Attach((Component)component.MemberwiseClone());
            }
            return copy;
        }

        /// <summary>
        /// A component passed here fails the cast, unlike Unity, which keeps a component's whole
        /// object.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
            ((GameObject)target).kept = true;
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Attach(new Transform());
            Engine.objects.Add(this);
        }

        public bool activeSelf { get; private set; }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public Transform transform
        {
            get { return (Transform)components[0]; }
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        // The scenes are not shipped: what is looked up and not there yet is made, empty and active.
        public static GameObject Find(string name)
        {
            // Inactive objects are found too, unlike Unity, whose Find returns only active ones
            // and null when nothing matches.
            return Engine.objects.FirstOrDefault(o => o.name == name) ?? new GameObject(name);
        }

        public T GetComponent<T>() where T : Component
        {
            // A missing component is added and returned, where Unity returns null.
            return components.OfType<T>().FirstOrDefault() ?? AddComponent<T>();
        }

        public T[] GetComponents<T>() where T : Component
        {
            return components.OfType<T>().ToArray();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (!components.Any(required.type.IsInstanceOfType))
                {
                    AddComponent(required.type);
                }
            }
            return Attach((Component)Activator.CreateInstance(type));
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
            {
                Engine.Call(script, methodName, value);
            }
        }
    }

    public class Component : Object
    {
        internal bool destroyed;

        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awake, started;

        public void StartCoroutine(string methodName)
        {
            Engine.Call(this, methodName);
        }

        public void Invoke(string methodName, float time)
        {
            Engine.Later(this, methodName, null, time);
        }
    }

    public class Transform : Component
    {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        public Vector3 position
        {
            // Parent rotation and scale are ignored here; Unity applies them.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        // As in Unity, a new parent keeps the object where it stands in the world.
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                var stands = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = stands;
            }
        }

        public Transform GetChild(int index)
        {
            // An index past the last child makes placeholder children, where Unity throws.
            while (children.Count <= index)
            {
                new GameObject("GameObject").transform.parent = this;
            }
            return children[index];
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

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }

        public static Vector3 operator -(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public class Sprite : Object
    {
    }

    // Art that the scripts show is hidden, and still, until they say otherwise.
    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public bool enabled;
        public Color color = new Color(1, 1, 1, 1);
        public int sortingOrder;
        public bool flipY;
    }

    public class Animator : Component
    {
        /// <summary>
        /// Starts disabled, unlike Unity, where a new Animator is enabled.
        /// </summary>
        public bool enabled;
    }

    // What AudioSource and ParticleSystem share in this stand-in: they play until stopped.
    public class Playing : Component
    {
        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class AudioSource : Playing
    {
    }

    public class ParticleSystem : Playing
    {
    }

    // An orthographic camera over a 960 x 640 screen: 64 pixels to a world unit, the origin at the screen's centre.
    public class Camera : Component
    {
        public static Camera main = new Camera();
        public float aspect;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return new Vector3((position.x - 480) / 64, (position.y - 320) / 64, position.z);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;

        public RequireComponent(Type type)
        {
            this.type = type;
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

    public enum KeyCode
    {
        Escape
    }

    public static class Input
    {
        internal static KeyCode? held;

        public static Vector3 mousePosition { get; set; }

        public static bool GetKey(KeyCode key)
        {
            return held == key;
        }
    }

    public static class Cursor
    {
        public static bool visible = true;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public static class PlayerPrefs
    {
        internal static Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.TryGetValue(key, out var value) ? value : 0;
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
        }
    }

    public static class Application
    {
        public static void OpenURL(string url)
        {
            Console.WriteLine("open " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("quit");
            Engine.quit = true;
        }

        public static void LoadLevel(string name)
        {
            Engine.LoadScene(name);
        }
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
        public float fillAmount;
    }

    public class Button : Behaviour
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }
    }
}
