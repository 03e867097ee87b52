// Stand-in for the Unity engine (UnityEngine), which no registry serves and which is not rebuilt: only
// what the scripts in src/ call, named as Unity names it, plus the least that the example needs to
// drive it. Engine.cs runs the frames.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { Escape = 27, S = 115 }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 forward => new Vector3(0, 0, 1);
        public static Vector3 back => new Vector3(0, 0, -1);
        public static Vector3 right => new Vector3(1, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);
        public Vector3 normalized => magnitude > 1e-5f ? this * (1 / magnitude) : new Vector3();

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var distance = (target - current).magnitude;
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }

        public override string ToString() => FormattableString.Invariant($"({x:F1}, {y:F1}, {z:F1})");
    }

    public static class Mathf
    {
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        /// <summary>
        /// Each frame is a fixed 0.02 s here and Time.time counts frames, while Unity measures real
        /// time; timeScale is stored but scales neither value, unlike Unity, where it scales both.
        /// </summary>
        public static float deltaTime => 0.02f;
        public static int frameCount { get; internal set; }
        public static float time => frameCount * deltaTime;
    }

    public static class Input
    {
        public static bool GetKeyDown(KeyCode key) => Engine.keys.Contains(key);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }
        public static string loadedLevelName { get; internal set; }

        public static void LoadLevel(int index) => Engine.pendingLevel = index;

        public static void Quit()
        {
            Engine.quit = true;
            Debug.Log("Application.Quit()");
        }

        public static void OpenURL(string url) => Debug.Log("Application.OpenURL(" + url + ")");
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static void SetInt(string key, int value) => values[key] = value;
        public static void SetString(string key, string value) => values[key] = value;
        /// <summary>
        /// Values live only in memory for the run, while Unity saves PlayerPrefs to disk.
        /// </summary>
        public static int GetInt(string key) => values.TryGetValue(key, out var value) && value is int number ? number : 0;
        public static string GetString(string key) => values.TryGetValue(key, out var value) && value is string text ? text : "";
        public static void DeleteAll() => values.Clear();
    }

    public class Object
    {
        public string name;

        /// <summary>
        /// Only a GameObject can be copied here; Unity's Instantiate also copies components and
        /// other objects.
        /// </summary>
        public static Object Instantiate(Object original)
        {
            var copy = ((GameObject)original).Clone(null);
            copy.name += "(Clone)";
            return copy;
        }

        /// <summary>
        /// Only GameObjects can be destroyed here, and they leave at the end of the frame in which
        /// the delay falls due; Unity can also destroy a single component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) => Engine.destroying.Add(((GameObject)obj, Time.time + t));

        /// <summary>
        /// Only a null reference is false here; in Unity a destroyed object is false too.
        /// </summary>
        public static implicit operator bool(Object exists) => (object)exists != null;

        public override string ToString() => name + " (" + GetType().FullName + ")";
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            transform = (Transform)AddComponent(components.Contains(typeof(RectTransform)) ? typeof(RectTransform) : typeof(Transform));
            foreach (var type in components.Where(type => type != typeof(RectTransform)))
                AddComponent(type);
            Engine.objects.Add(this);
        }

        public Transform transform { get; private set; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        /// <summary>
        /// Names are matched whole, unlike Unity, which also takes a path with slashes.
        /// </summary>
        public static GameObject Find(string name) => Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);

        public static GameObject[] FindGameObjectsWithTag(string tag) => Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        internal GameObject Clone(Transform parent)
        {
            var copy = (GameObject)MemberwiseClone();
            copy.components = components.Select(component => component.CopyTo(copy)).ToList();
            copy.transform = copy.GetComponent<Transform>();
            copy.transform.children = new List<Transform>();
            copy.transform.parent = parent;
            parent?.children.Add(copy.transform);
            Engine.objects.Add(copy);
            foreach (var child in transform.children)
                child.gameObject.Clone(copy.transform);
            return copy;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

        internal Component CopyTo(GameObject owner)
        {
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    /// <summary>
    /// Position and facing are kept relative to the parent, so a child moves and turns with it.
    /// </summary>
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        Vector3 localRight = Vector3.right, localUp = Vector3.up, localForward = Vector3.forward;
        internal List<Transform> children = new List<Transform>();

        public Transform parent { get; internal set; }
        public Vector3 right => Out(localRight);
        public Vector3 up => Out(localUp);
        public Vector3 forward => Out(localForward);

        public Vector3 position
        {
            // The parent's scale is ignored here, while Unity's world position includes it.
            get => parent == null ? localPosition : parent.position + parent.TransformDirection(localPosition);
            set => localPosition = parent == null ? value : parent.InverseTransformDirection(value - parent.position);
        }

        Vector3 Out(Vector3 direction) => parent == null ? direction : parent.TransformDirection(direction);

        Vector3 In(Vector3 direction) => parent == null ? direction : parent.InverseTransformDirection(direction);

        void Face(Vector3 right, Vector3 up, Vector3 forward)
        {
            localRight = In(right);
            localUp = In(up);
            localForward = In(forward);
        }

        public Vector3 TransformDirection(Vector3 direction) => right * direction.x + up * direction.y + forward * direction.z;

        public Vector3 InverseTransformDirection(Vector3 direction) =>
            new Vector3(Vector3.Dot(direction, right), Vector3.Dot(direction, up), Vector3.Dot(direction, forward));

        public void Translate(Vector3 translation) => position += TransformDirection(translation);

        public void LookAt(Vector3 worldPosition)
        {
            var facing = (worldPosition - position).normalized;
            var side = Vector3.Cross(Vector3.up, facing).normalized;
            Face(side, Vector3.Cross(facing, side), facing);
        }

        /// <summary>
        /// Turns clockwise about the axis, seen from its tip, as Unity's left-handed space does.
        /// </summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            var k = axis.normalized;
            var radians = angle * MathF.PI / 180f;
            Vector3 Turn(Vector3 v) => v * MathF.Cos(radians) + Vector3.Cross(k, v) * MathF.Sin(radians) + k * (Vector3.Dot(k, v) * (1 - MathF.Cos(radians)));
            position = point + Turn(position - point);
            Face(Turn(right), Turn(up), Turn(forward));
        }

        public void SetParent(Transform newParent)
        {
            var (worldPosition, worldRight, worldUp, worldForward) = (position, right, up, forward);
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            Face(worldRight, worldUp, worldForward);
        }

        public Transform FindChild(string name) => children.FirstOrDefault(child => child.gameObject.name == name);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;
    }

    public class Animation : Behaviour
    {
        /// <summary>The clip that Play last started; not a Unity member, the example shows it.</summary>
        public string playing { get; private set; }

        public void Play(string animation) => playing = animation;
    }

    public class AudioSource : Behaviour
    {
        float startedAt;

        public bool isPlaying { get; private set; }
        /// <summary>Seconds into the clip since Play last started it over.</summary>
        public float time => isPlaying ? Time.time - startedAt : 0f;

        public void Play()
        {
            isPlaying = true;
            startedAt = Time.time;
        }

        /// <summary>
        /// No clip ever ends, so isPlaying stays true until Stop; in Unity it turns false when the
        /// clip finishes.
        /// </summary>
        public void Stop() => isPlaying = false;
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        /// <summary>
        /// Fixed at 1, unlike Unity, where the aspect follows the screen or viewport.
        /// </summary>
        public float aspect = 1f;

        public static Camera main => Engine.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy)
            .Select(o => o.GetComponent<Camera>()).FirstOrDefault(camera => camera != null && camera.enabled);
    }

    public class Terrain : Behaviour { }

    public class TerrainData : Object { }

    public struct RaycastHit { }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        public RectTransform rectTransform => (RectTransform)transform;
    }
}
