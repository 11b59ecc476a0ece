// Stand-in for the Unity engine, which is not rebuilt here: the members that the game's scripts call,
// doing plainly what the engine does with them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal static readonly List<Object> pending = new List<Object>();
        internal bool destroyed, keepOnLoad;
        public string name;

        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        // Takes effect at the end of the frame, as in the engine.
        public static void Destroy(Object obj) => pending.Add(obj);

        public static void DontDestroyOnLoad(Object target) => target.keepOnLoad = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            Engine.scene.Add(this);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (GetComponent(required.type) == null) AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            // Awake runs here even on an inactive object; Unity holds it back until the object is
            // first activated.
            component.Message("Awake");
            if (activeSelf) component.Message("OnEnable");
            return component;
        }

        Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            foreach (var b in components.OfType<MonoBehaviour>().ToArray())
                if (b.enabled) b.Message(value ? "OnEnable" : "OnDisable");
        }

        public void SendMessage(string methodName, object value = null)
        {
            foreach (var c in components.ToArray()) c.Message(methodName, value);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.scene.Where(g => g.activeSelf && g.tag == tag).ToArray();
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        // Messages are found by name, private ones too, as the engine finds them.
        internal void Message(string methodName, object value = null)
        {
            var m = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            m?.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
        }
    }

    public class MonoBehaviour : Component
    {
        public bool enabled = true;
        internal bool started;

        public static void print(object message) => Console.WriteLine(message);
    }

    public class Transform : Component
    {
        public Vector3 position, localEulerAngles;

        public void Rotate(Vector3 eulers)
        {
            var a = localEulerAngles;
            // Axes are added separately here; Unity composes rotations, so turning on several axes
            // at once can give other angles.
            localEulerAngles = new Vector3(Wrap(a.x + eulers.x), Wrap(a.y + eulers.y), Wrap(a.z + eulers.z));
        }

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public class GUIText : Component { public string text; }
    public class Collider : Component { }
    public class Terrain : Component { }

    public class Animation : Component
    {
        string clip;
        /// <summary>
        /// Any name plays here, needing no clip and never ending; Unity needs the clip on the
        /// component and stops at its end.
        /// </summary>
        public void Play(string animation) => clip = animation;
        public bool IsPlaying(string animation) => clip == animation;
    }

    public class LineRenderer : Component
    {
        readonly Vector3[] positions = new Vector3[2];
        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class AnimationCurve { }

    public record struct Vector3(float x, float y, float z)
    {
        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    public record struct Rect(float x, float y, float width, float height);

    public enum KeyCode { Escape = 27 }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Only stored here: it does not scale deltaTime, which Frame sets as given; in Unity
        /// deltaTime is scaled by it.
        /// </summary>
        public static float timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 800 in this stub; Unity gives the window's width.
        /// </summary>
        public static int width => 800;
    }

    public static class Input
    {
        internal static KeyCode? key;
        public static bool GetKeyDown(KeyCode k) => key == k;
    }

    public static class GUI
    {
        internal static (float x, float y)? click;

        public static bool Button(Rect position, string text) =>
            click is var (x, y) && x >= position.x && x < position.x + position.width
                && y >= position.y && y < position.y + position.height;
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(string name)
        {
            foreach (var g in Engine.scene.ToArray())
                if (!g.keepOnLoad) Engine.Remove(g);
            loadedLevelName = name;
            Engine.sceneBuilder?.Invoke(name);
        }

        public static void Quit() => Engine.hasQuit = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Kept in memory only here; Unity writes PlayerPrefs to disk.
        /// </summary>
        internal static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        public static void SetInt(string key, int value) => ints[key] = value;
        public static int GetInt(string key) => ints.GetValueOrDefault(key);
    }

    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type requiredComponent) => type = requiredComponent;
    }

    public class SerializeField : Attribute { }
}
