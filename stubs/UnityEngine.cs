// Stand-in for the Unity engine, the host program of these scripts; it is not rebuilt. It holds the
// objects and values that the scripts use and does the engine's part that they rest on: loading the
// scene runs Awake on the active components, then Start; a clock that the host advances runs due
// Invoke calls and coroutine waits; PlayerPrefs are kept in a plain text file between runs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static void Destroy(Object obj)
        {
            GameObject gameObject = (GameObject)obj;
            gameObject.transform.parent = null;
            Engine.roots.Remove(gameObject);
        }

        /// <summary>A copy of a blank resource: there is no renderer, so it is told in a line.</summary>
        public static Object Instantiate(Object original, Transform parent)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.transform.parent = parent;
            Console.WriteLine("engine: " + copy.name + " under " + parent.name);
            return copy;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();
        private bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.roots.Add(this);
        }

        public bool activeSelf { get { return active; } }

        public void SetActive(bool value)
        {
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>
        /// Calls the method on every component that has it, private ones included. Text arguments are
        /// turned into the parameters' types; a component parameter takes the component of the scene
        /// object of that name.
        /// </summary>
        public void SendMessage(string methodName, params object[] args)
        {
            bool received = false;
            foreach (Component component in components.ToArray())
            {
                MethodInfo method = component.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(m => m.Name == methodName && m.GetParameters().Length == args.Length);
                if (method == null)
                    continue;
                object[] values = method.GetParameters().Select((p, i) => Engine.Convert(args[i], p.ParameterType)).ToArray();
                method.Invoke(component, values);
                received = true;
            }
            if (!received)
                throw new MissingMethodException(name + " has no " + methodName + " with " + args.Length + " arguments");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class Transform : Component
    {
        private readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        public Vector3 localPosition;

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                if (parentTransform != null)
                    parentTransform.children.Remove(this);
                else
                    Engine.roots.Remove(gameObject);
                parentTransform = value;
                if (value != null)
                    value.children.Add(this);
                else
                    Engine.roots.Add(gameObject);
            }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index)
        {
            return children[index];
        }
    }

    public class MonoBehaviour : Component
    {
        public void Invoke(string methodName, float time)
        {
            Engine.pending.Add(new Engine.Pending { owner = this, method = methodName, due = Engine.time + time });
        }

        /// <summary>Runs the coroutine up to its first yield, as the engine does.</summary>
        public void StartCoroutine(string methodName)
        {
            Engine.Step(new Engine.Pending { owner = this, method = methodName, routine = (IEnumerator)Engine.Call(this, methodName) });
        }

        public void StopCoroutine(string methodName)
        {
            Engine.pending.RemoveAll(p => p.owner == this && p.routine != null && p.method == methodName);
        }

        public void StopAllCoroutines()
        {
            Engine.pending.RemoveAll(p => p.owner == this && p.routine != null);
        }
    }

    public class Collider : Component
    {
    }

    public class Sprite : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>There is no sound device here: a clip is not played.</summary>
    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
        }
    }

    public class WaitForSeconds
    {
        public readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HideInInspector : Attribute
    {
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public static class Mathf
    {
        public static float Abs(float f)
        {
            return Math.Abs(f);
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>From min up to, but not including, max.</summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>Set by the host: this machine has no device network to look at.</summary>
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
    }

    public static class Resources
    {
        /// <summary>A blank resource shipped in Resources/ beside the game, or null when there is none.</summary>
        public static Object Load(string path)
        {
            if (!File.Exists(Path.Combine(AppContext.BaseDirectory, "Resources", path + ".prefab")))
                return null;
            GameObject asset = new GameObject(path);
            Engine.roots.Remove(asset);
            return asset;
        }
    }

    /// <summary>Saved as key=value lines in one text file, written on every change.</summary>
    public static class PlayerPrefs
    {
        private static string path = "playerprefs.txt";
        private static Dictionary<string, string> values;

        /// <summary>The stand-in's own: where the values are kept.</summary>
        public static void Open(string file)
        {
            path = file;
            values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    foreach (string line in File.Exists(path) ? File.ReadAllLines(path) : new string[0])
                        if (line.Contains('='))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(path, Values.Select(v => v.Key + "=" + v.Value));
        }

        public static bool HasKey(string key)
        {
            return Values.ContainsKey(key);
        }

        public static string GetString(string key)
        {
            return Values.TryGetValue(key, out string value) ? value : string.Empty;
        }

        public static int GetInt(string key)
        {
            return int.TryParse(GetString(key), NumberStyles.Integer, CultureInfo.InvariantCulture, out int value) ? value : 0;
        }

        public static float GetFloat(string key)
        {
            return float.TryParse(GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : 0f;
        }

        public static void SetString(string key, string value)
        {
            Set(key, value);
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>The engine's own part: the scene's objects, its loading and its clock.</summary>
    public static class Engine
    {
        public static readonly List<GameObject> roots = new List<GameObject>();
        public static float time;
        internal static readonly List<Pending> pending = new List<Pending>();

        internal class Pending
        {
            public MonoBehaviour owner;
            public string method;
            public IEnumerator routine;
            public float due;
        }

        /// <summary>Awake on every active component, then Start on those still in the scene.</summary>
        public static void Load()
        {
            List<MonoBehaviour> scripts = roots.ToArray().SelectMany(Tree).Where(ActiveInHierarchy)
                .SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour script in scripts)
                Call(script, "Awake");
            foreach (MonoBehaviour script in scripts)
                if (ActiveInHierarchy(script.gameObject))
                    Call(script, "Start");
        }

        /// <summary>Moves the clock on, running each Invoke and coroutine wait that falls due, in order.</summary>
        public static void Advance(float seconds)
        {
            float end = time + seconds;
            Pending next;
            while ((next = pending.Where(p => p.due <= end).OrderBy(p => p.due).FirstOrDefault()) != null)
            {
                pending.Remove(next);
                time = next.due;
                if (next.routine == null)
                    Call(next.owner, next.method);
                else
                    Step(next);
            }
            time = end;
        }

        internal static void Step(Pending coroutine)
        {
            if (!coroutine.routine.MoveNext())
                return;
            WaitForSeconds wait = coroutine.routine.Current as WaitForSeconds;
            coroutine.due = time + (wait == null ? 0f : wait.seconds);
            pending.Add(coroutine);
        }

        internal static object Call(object target, string method)
        {
            MethodInfo info = target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
            return info == null ? null : info.Invoke(target, null);
        }

        internal static object Convert(object arg, Type type)
        {
            if (!(arg is string text) || type == typeof(string))
                return arg;
            if (typeof(Component).IsAssignableFrom(type))
                return Find(text).components.First(type.IsInstanceOfType);
            return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }

        public static bool ActiveInHierarchy(GameObject gameObject)
        {
            Transform parent = gameObject.transform.parent;
            return gameObject.activeSelf && (parent == null || ActiveInHierarchy(parent.gameObject));
        }

        /// <summary>The object and all below it, depth first.</summary>
        public static IEnumerable<GameObject> Tree(GameObject root)
        {
            yield return root;
            for (int i = 0; i < root.transform.childCount; i++)
                foreach (GameObject child in Tree(root.transform.GetChild(i).gameObject))
                    yield return child;
        }

        /// <summary>The first object of that name in the scene, active or not; null when there is none.</summary>
        public static GameObject Find(string name)
        {
            return roots.SelectMany(Tree).FirstOrDefault(g => g.name == name);
        }
    }
}
