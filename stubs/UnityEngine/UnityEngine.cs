// A plain stand-in for the Unity engine, not Unity: only the members that the game's scripts call,
// so that they build and run on .NET. Scenes are built in code by the host through Host.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object FindObjectOfType(Type type) =>
            Host.Active().SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);

        /// <summary>
        /// Destroying a component does nothing here, and a GameObject leaves the scene at once,
        /// whereas Unity also destroys components and delays every destroy until after the current
        /// Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) { Host.scene.Remove(go); Host.kept.Remove(go); }
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = OwnerOf(original);
            // The copy keeps the source's name and ignores the rotation, while Unity appends
            // "(Clone)" to the name and applies the rotation.
            var copy = new GameObject(source.name) { tag = source.tag };
            // The copy's own Transform (component 0) takes the new position.
            foreach (var c in source.components.Skip(1)) copy.Attach(c.Copy());
            copy.transform.position = position;
            return copy;
        }

        public static void DontDestroyOnLoad(Object target) => Host.kept.Add(OwnerOf(target));

        static GameObject OwnerOf(Object obj) => obj as GameObject ?? ((Component)obj).gameObject;
    }

    public class Component : Object
    {
        public GameObject gameObject;
        internal bool started;
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag;
        public bool activeSelf { get; private set; } = true;
        public Transform transform => (Transform)components[0];

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            if (inScene) Host.scene.Add(this);
            Attach(new Transform());
        }

        /// <summary>
        /// Only the flag changes here; Unity also sends OnEnable or OnDisable to the object's
        /// scripts.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T();
            foreach (var field in typeof(T).GetFields().Where(f => f.FieldType == typeof(GUIStyle)))
                field.SetValue(component, new GUIStyle { name = field.Name });
            Attach(component);
            return component;
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            // Components are queued for Awake even on an inactive object, whereas Unity holds
            // Awake until the object becomes active.
            if (Host.scene.Contains(this)) Host.awaking.Add(component);
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives null in this stub, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.Active().FirstOrDefault(o => o.tag == tag);
    }

    public enum KeyCode { Space }

    public enum QualityLevel { Good, Beautiful }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Host.held.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static void LoadLevel(int index) => Host.levelToLoad = index;
        /// <summary>
        /// Only Host.Quitting is set, whereas Unity closes the running player.
        /// </summary>
        public static void Quit() => Host.Quitting = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only, unlike Unity's PlayerPrefs, which persist between runs.
        /// </summary>
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public static class QualitySettings
    {
        public static QualityLevel currentLevel { get; set; }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 960 x 640, where Unity reports the real window size.
        /// </summary>
        public static int width => 960;
        public static int height => 640;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute { }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        internal bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
    }

    // Keeps translation and scale only: these scripts never rotate the GUI.
    public struct Matrix4x4
    {
        internal Vector3 translation, scale;
        public static Matrix4x4 identity => TRS(Vector3.zero, Quaternion.identity, new Vector3(1, 1, 1));
        public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) =>
            new Matrix4x4 { translation = position, scale = scale };
        internal Rect Apply(Rect r) =>
            new Rect(r.x * scale.x + translation.x, r.y * scale.y + translation.y, r.width * scale.x, r.height * scale.y);
    }

    public class GUIStyle
    {
        public string name;
    }

    public class GUISkin { }

    public static class GUI
    {
        public static GUISkin skin { get; set; }
        public static Matrix4x4 matrix { get; set; } = Matrix4x4.identity;
        static Rect? scrollView;
        static Vector2 scrollOffset;

        public static void Box(Rect position, string text, GUIStyle style) => Draw("Box", position, text, style, false);

        public static void Label(Rect position, string text, GUIStyle style) => Draw("Label", position, text, style, false);

        public static bool Button(Rect position, string text, GUIStyle style) => Draw("Button", position, text, style, true) != null;

        public static bool Toggle(Rect position, bool value, string text, GUIStyle style) =>
            (Draw("Toggle", position, value.ToString(), style, true) != null) != value;

        public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
        {
            var click = Draw("HorizontalSlider", position, value.ToString(CultureInfo.InvariantCulture), new GUIStyle { name = "horizontalslider" }, true);
            if (click == null) return value;
            var onScreen = OnScreen(position);
            return leftValue + (click.Value.x - onScreen.x) / onScreen.width * (rightValue - leftValue);
        }

        public static Vector2 BeginScrollView(Rect position, Vector2 scrollPosition, Rect viewRect)
        {
            scrollView = matrix.Apply(position);
            scrollOffset = new Vector2(position.x - scrollPosition.x, position.y - scrollPosition.y);
            return scrollPosition;
        }

        public static void EndScrollView() => scrollView = null;

        static Rect OnScreen(Rect r) =>
            matrix.Apply(scrollView == null ? r : new Rect(r.x + scrollOffset.x, r.y + scrollOffset.y, r.width, r.height));

        // Adds the control to the frame's readout; returns the click when it lands on the control and takes it.
        static Vector2? Draw(string kind, Rect position, string text, GUIStyle style, bool takesClick)
        {
            var r = OnScreen(position);
            Host.readout.Add(string.Format(CultureInfo.InvariantCulture, "{0} {1} {2},{3} {4}x{5}{6}", kind, style?.name,
                Math.Round(r.x), Math.Round(r.y), Math.Round(r.width), Math.Round(r.height), text == "" ? "" : $" \"{text}\""));
            var click = Host.click;
            if (!takesClick || click == null || !r.Contains(click.Value) || (scrollView != null && !scrollView.Value.Contains(click.Value)))
                return null;
            Host.click = null;
            return click;
        }
    }

    // The stand-in's own: what the host (the example program and the tests) uses to play Unity's part.
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
        internal static readonly List<Component> awaking = new List<Component>();
        internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        internal static readonly List<string> readout = new List<string>();
        internal static Vector2? click;
        internal static int? levelToLoad;

        public static Action<int> LevelBuilder { get; set; }
        public static bool Quitting { get; internal set; }
        public static IReadOnlyList<string> Readout => readout;
        public static IEnumerable<string> Objects => Active().Select(o => o.name);

        // A GameObject kept out of the scene, for Instantiate to copy.
        public static GameObject Prefab(string name) => new GameObject(name, false);

        public static void Hold(KeyCode key) => held.Add(key);

        public static void Release(KeyCode key) => held.Remove(key);

        // Runs one frame with an optional click at a screen pixel; returns the level it loaded, if any.
        public static int? Frame(Vector2? clickAt = null)
        {
            readout.Clear();
            click = clickAt;
            Awake();
            foreach (var c in Scripts().Where(c => !c.started)) { c.started = true; Send(c, "Start"); }
            foreach (var c in Scripts()) Send(c, "Update");
            // FixedUpdate runs once, after Update, here; Unity runs it on a fixed timestep, zero
            // or more times per frame and before Update.
            foreach (var c in Scripts()) Send(c, "FixedUpdate");
            // OnGUI runs once per frame here, while Unity calls it for each GUI event, several
            // times a frame.
            foreach (var c in Scripts()) { GUI.matrix = Matrix4x4.identity; Send(c, "OnGUI"); }
            click = null;
            var level = levelToLoad;
            levelToLoad = null;
            if (level == null) return null;
            scene.RemoveAll(o => !kept.Contains(o));
            Application.loadedLevel = level.Value;
            LevelBuilder(level.Value);
            Awake();
            return level;
        }

        public static void Clear()
        {
            scene.Clear(); kept.Clear(); awaking.Clear(); held.Clear(); readout.Clear();
            PlayerPrefs.values.Clear();
            QualitySettings.currentLevel = default;
            AudioListener.volume = 1;
            Application.loadedLevel = 0;
            levelToLoad = null;
            Quitting = false;
        }

        internal static IEnumerable<GameObject> Active() => scene.Where(o => o.activeSelf);

        static List<Component> Scripts() => Active().SelectMany(o => o.components).ToList();

        static void Awake()
        {
            var components = awaking.ToList();
            awaking.Clear();
            foreach (var c in components) Send(c, "Awake");
        }

        static void Send(Component c, string message) =>
            c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(c, null);
    }
}
