// The stand-in engine's own part, which Unity runs itself and which is no Unity API: the scene's
// objects, scene loads through the host's loader, the frames, and the keys that the host presses.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> objects = new List<GameObject>();
        /// <summary>Builds the scene at a build index and returns its name, or null where there is none.</summary>
        public static Func<int, string> sceneLoader;
        public static bool quit;
        internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        internal static readonly List<(GameObject obj, float due)> destroying = new List<(GameObject, float)>();
        internal static int? pendingLevel;
        static readonly HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

        /// <summary>The key is down for the next frame only.</summary>
        public static void Press(KeyCode key) => keys.Add(key);

        /// <summary>Replaces the scene; statics and PlayerPrefs stay.</summary>
        public static bool LoadLevel(int index)
        {
            var old = objects.ToList();
            objects.Clear();
            var name = sceneLoader(index);
            if (name == null)
            {
                objects.AddRange(old);
                Debug.Log("No scene at build index " + index);
                return false;
            }
            destroying.Clear();
            keys.Clear();
            started.Clear();
            Application.loadedLevel = index;
            Application.loadedLevelName = name;
            Debug.Log("Loaded scene " + index + ": " + name);
            Run("Start");
            return true;
        }

        /// <summary>One step of Time.deltaTime: Start where due, FixedUpdate, Update, then the
        /// destroys and the scene load that fall due.</summary>
        public static void Frame()
        {
            Run("Start");
            Run("FixedUpdate");
            Run("Update");
            keys.Clear();
            Time.frameCount++;
            var due = destroying.Where(d => d.due <= Time.time + 0.001f).ToList();
            destroying.RemoveAll(due.Contains);
            due.ForEach(d => Remove(d.obj));
            if (pendingLevel is int level)
            {
                pendingLevel = null;
                LoadLevel(level);
            }
        }

        static void Run(string method)
        {
            foreach (var script in objects.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList())
                if (script.enabled && script.gameObject.activeInHierarchy && (method == "Start" ? started.Add(script) : started.Contains(script)))
                    Call(script, method);
        }

        /// <summary>Calls a script's method by name, as Unity does; what it throws is printed, as
        /// Unity's console prints it, and play goes on.</summary>
        public static void Call(MonoBehaviour script, string method)
        {
            try
            {
                script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(script, null);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (in " + script.GetType().Name + "." + method + ")");
            }
        }

        static void Remove(GameObject obj)
        {
            objects.Remove(obj);
            obj.transform.parent?.children.Remove(obj.transform);
            foreach (var child in obj.transform.children.ToList())
                Remove(child.gameObject);
        }
    }
}
