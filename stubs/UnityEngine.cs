// Stand-in for the Unity engine, which is not on this machine and is not rebuilt: only the members
// the game's scripts use, and the engine's part that runs them (Awake, Start, Update, messages,
// scene loads). Nothing is drawn or heard and no physics runs; the state is kept so that a host,
// which builds the scenes and drives the frames, can show it. No Android device is here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    // Base of every engine object. A destroyed object compares equal to null, as in Unity.
    public class Object
    {
        bool destroyed;

        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            if (obj is GameObject o)
            {
                o.components.ToList().ForEach(Destroy);
                o.transform.children.ToList().ForEach(c => Destroy(c.gameObject));
                Engine.objects.Remove(o);
            }
            else if (obj is Component c && c.gameObject is not null)
            {
                c.gameObject.components.Remove(c);
            }
            obj.destroyed = true;
        }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed;
            bool bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o && this == o;
        public override int GetHashCode() => base.GetHashCode();
    }

    // A scene object: a Transform and the components added to it.
    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => this.active;
        public bool activeInHierarchy => this.active && (this.transform.parent is null || this.transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            this.transform = this.AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        // Shows or hides the object; one that becomes active in the hierarchy wakes its components.
        public void SetActive(bool value)
        {
            bool was = this.activeInHierarchy;
            this.active = value;
            if (!was && this.activeInHierarchy) { Engine.Wake(this); }
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            this.components.Add(component);
            return component;
        }

        public T GetComponent<T>() => this.components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => this.components.OfType<T>().ToArray();
        public Component GetComponent(Type type) => this.components.FirstOrDefault(type.IsInstanceOfType);

        // Calls the named method, public or private, on each script of this object, as Unity does.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (MonoBehaviour script in this.GetComponents<MonoBehaviour>()) { Engine.Call(script, methodName, value); }
        }
    }

    // Something attached to a GameObject.
    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => this.gameObject.transform;
        public string tag => this.gameObject.tag;
        public override string name { get => this.gameObject.name; set => this.gameObject.name = value; }
        public T GetComponent<T>() => this.gameObject.GetComponent<T>();
    }

    // Place in the scene and in the hierarchy. Moving a transform moves its children along.
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        Vector3 place;

        public Quaternion rotation;
        public int childCount => this.children.Count;

        public Vector3 position
        {
            get => this.place;
            set
            {
                this.children.ForEach(c => c.position += value - this.place);
                this.place = value;
            }
        }

        public Vector3 eulerAngles { get => this.rotation.eulerAngles; set => this.rotation.eulerAngles = value; }

        // The direction the transform faces: the z axis turned by the pitch (x), then the yaw (y).
        public Vector3 forward
        {
            get
            {
                float pitch = this.eulerAngles.x * MathF.PI / 180, yaw = this.eulerAngles.y * MathF.PI / 180;
                return new Vector3(MathF.Sin(yaw) * MathF.Cos(pitch), -MathF.Sin(pitch), MathF.Cos(yaw) * MathF.Cos(pitch));
            }
        }

        public Transform parent
        {
            get => this.parentTransform;
            set
            {
                this.parentTransform?.children.Remove(this);
                this.parentTransform = value;
                value?.children.Add(this);
            }
        }

        // A direct child by name.
        public Transform Find(string childName) => this.children.FirstOrDefault(c => c.name == childName);

        // Components of type T on this object and its descendants, inactive ones if includeInactive.
        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            if (!includeInactive && !this.gameObject.activeInHierarchy) { return new T[0]; }
            return this.gameObject.GetComponents<T>().Concat(this.children.SelectMany(c => c.GetComponentsInChildren<T>(includeInactive))).ToArray();
        }
    }

    // Base of the game's scripts; the engine calls their Awake, Start and Update by name.
    public class MonoBehaviour : Component
    {
        internal bool awake;
        internal bool started;
    }

    // The engine's player loop, driven by a host: frames, key presses and the scene to load next.
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        // The objects of the open scene, in the order they were made.
        public static IReadOnlyList<GameObject> Objects => objects;

        // The scene that SceneManager.LoadScene asked for last, for the host to build.
        public static string sceneToLoad;

        // A key pressed now is seen by Input.GetKeyDown during the next frame only.
        public static void PressKey(KeyCode key) => pressed.Add(key);

        // One frame: Awake for newly active objects, Start before a script's first Update, Update.
        public static void RunFrame()
        {
            down.Clear();
            down.UnionWith(pressed);
            pressed.Clear();
            objects.Where(o => o.transform.parent is null && o.activeInHierarchy).ToList().ForEach(Wake);
            foreach (MonoBehaviour script in Scripts().Where(s => !s.started))
            {
                if (Live(script)) { script.started = true; Call(script, "Start", null); }
            }
            foreach (MonoBehaviour script in Scripts().Where(s => s.started))
            {
                if (Live(script)) { Call(script, "Update", null); }
            }
        }

        internal static void LoadScene(string sceneName)
        {
            objects.ToList().ForEach(Object.Destroy);
            sceneToLoad = sceneName;
        }

        // Calls Awake once on each script of an object active in the hierarchy, and of its children.
        internal static void Wake(GameObject o)
        {
            foreach (MonoBehaviour script in o.GetComponents<MonoBehaviour>().Where(s => !s.awake))
            {
                if (Live(script)) { script.awake = true; Call(script, "Awake", null); }
            }
            o.transform.children.Where(c => c.gameObject.activeInHierarchy).ToList().ForEach(c => Wake(c.gameObject));
        }

        // The awake scripts of the scene, as one frame's snapshot.
        static MonoBehaviour[] Scripts() => objects.SelectMany(o => o.GetComponents<MonoBehaviour>()).Where(s => s.awake).ToArray();

        // Whether a script is still in the scene on an object active in the hierarchy.
        static bool Live(MonoBehaviour script) => script != null && script.gameObject.activeInHierarchy;

        // Calls a script's method by name with no argument or one; an exception is logged, as the
        // Unity console does, and the frame goes on.
        internal static void Call(MonoBehaviour script, string methodName, object value)
        {
            MethodInfo method = script.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(m => m.Name == methodName
                && m.GetParameters().All(p => p.ParameterType.IsInstanceOfType(value)) && m.GetParameters().Length < 2);
            try
            {
                method?.Invoke(script, method.GetParameters().Select(p => value).ToArray());
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine("exception in " + script.name + "." + methodName + ": " + e.InnerException.Message);
            }
        }
    }

    public struct Vector3(float x, float y, float z)
    {
        public float x = x, y = y, z = z;

        public float magnitude => MathF.Sqrt(this.x * this.x + this.y * this.y + this.z * this.z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        // Turns current towards target by at most maxRadiansDelta, and changes its length by at most
        // maxMagnitudeDelta.
        public static Vector3 RotateTowards(Vector3 current, Vector3 target, float maxRadiansDelta, float maxMagnitudeDelta)
        {
            float currentLength = current.magnitude;
            float targetLength = target.magnitude;
            float length = currentLength + Math.Clamp(targetLength - currentLength, -maxMagnitudeDelta, maxMagnitudeDelta);
            if (currentLength == 0 || targetLength == 0) { return target; }
            Vector3 from = current * (1 / currentLength);
            Vector3 to = target * (1 / targetLength);
            float angle = MathF.Acos(Math.Clamp(from.x * to.x + from.y * to.y + from.z * to.z, -1f, 1f));
            if (angle <= maxRadiansDelta) { return to * length; }
            // Spherical interpolation from the one direction to the other.
            float step = maxRadiansDelta / angle;
            Vector3 turned = from * (MathF.Sin((1 - step) * angle) / MathF.Sin(angle)) + to * (MathF.Sin(step * angle) / MathF.Sin(angle));
            return turned * length;
        }
    }

    public record struct Vector2(float x, float y);

    public record struct Rect(float x, float y, float width, float height);

    // A rotation, kept as its Euler angles in degrees (0 to 360).
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        // The rotation that faces forward, with no roll.
        public static Quaternion LookRotation(Vector3 forward)
        {
            float yaw = MathF.Atan2(forward.x, forward.z) * 180 / MathF.PI;
            float pitch = -MathF.Asin(forward.y / forward.magnitude) * 180 / MathF.PI;
            return new Quaternion { eulerAngles = new Vector3((pitch + 360) % 360, (yaw + 360) % 360, 0) };
        }
    }

    // Scaled frame time: every frame is one fixed step long at a time scale of 1.
    public static class Time
    {
        public const float frameStep = 1 / 60f;
        public static float timeScale = 1;

        public static float deltaTime => frameStep * timeScale;
    }

    public enum KeyCode { Escape }

    public static class Input
    {
        // True during the frame after the host pressed the key.
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public class Collider : Component { }

    // What a collision message carries: the collider that was hit.
    public record Collision(Collider collider);

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => this.isPlaying = true;
        public void Stop() => this.isPlaying = false;
    }

    // The game's ears: volume 0 is silence, 1 is normal.
    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Texture2D(int width, int height) : Object
    {
        public int width { get; private set; } = width;
        public int height { get; private set; } = height;

        // Takes the size of a PNG image from its header; other data is refused and leaves the size.
        public bool LoadImage(byte[] data)
        {
            byte[] signature = { 137, 80, 78, 71, 13, 10, 26, 10 };
            if (data.Length < 24 || !data.Take(8).SequenceEqual(signature)) { return false; }
            this.width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
            this.height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
            return true;
        }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
    }

    // Saved integers, kept in a file under the user's config folder so they survive a restart.
    public static class PlayerPrefs
    {
        static Dictionary<string, int> values;

        static string FilePath => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", "car-game", "prefs");

        // Read from the file at first use.
        static Dictionary<string, int> Values => values ??= File.Exists(FilePath)
            ? File.ReadAllLines(FilePath).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
            : new Dictionary<string, int>();

        public static int GetInt(string key, int defaultValue) => Values.GetValueOrDefault(key, defaultValue);

        public static void SetInt(string key, int value)
        {
            Values[key] = value;
            Save();
        }

        public static void DeleteAll()
        {
            Values.Clear();
            Save();
        }

        static void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, values.Select(p => p.Key + "=" + p.Value));
        }
    }

    // A Java object on the Android side. No device is here: each call is printed.
    public class AndroidJavaObject(string className) : IDisposable
    {
        public T GetStatic<T>(string fieldName) where T : AndroidJavaObject => (T)new AndroidJavaObject(className + "." + fieldName);
        public void Call(string methodName, params object[] args) => Console.WriteLine("android: " + methodName + " " + string.Join(" ", args));
        public void Dispose() { }
    }

    public class AndroidJavaClass(string className) : AndroidJavaObject(className) { }

    public class HeaderAttribute(string header) : Attribute
    {
        public string header = header;
    }

    public class HideInInspectorAttribute : Attribute { }
}


namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        // Ends the current scene and leaves the name of the next one for the host to build.
        public static void LoadScene(string sceneName) => Engine.LoadScene(sceneName);
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = string.Empty;
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
    }
}
