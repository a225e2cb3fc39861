// Plain stand-in for the Unity engine (UnityEngine and UnityEngine.UI), which is not rebuilt here: only
// the members that the game's scripts, the example and the tests call. It plays the Unity player on the
// Android phone the game is built for. Host.RunFrame is the engine's frame loop; nothing is drawn.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name { get; set; }

        public static Object FindObjectOfType(Type type)
        {
            return Host.objects.Where(o => o.activeSelf)
                .SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public int layer { get; set; }
        public string tag { get; set; } = "Untagged";
        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this, name = name };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        /// <summary>Calls the named method, private ones too, on each script of this object.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (var script in components.OfType<MonoBehaviour>().ToList())
                script.Call(methodName, value);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);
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
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public AudioSource audio => GetComponent<AudioSource>();

        public void StartCoroutine(IEnumerator routine)
        {
            Host.Step(new Host.Routine { owner = this, body = routine });
        }

        public void StartCoroutine(string methodName)
        {
            StartCoroutine((IEnumerator)Call(methodName, null));
        }

        /// <summary>Calls this script's method of that name, as the engine does; nothing if it has none.</summary>
        internal object Call(string methodName, object value)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return null;
            var args = method.GetParameters().Length == 0 ? null : new[] { value };
            return method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public sealed class Transform : Component
    {
        public Vector3 position { get; set; }

        /// <summary>Turns to face the point; nothing is drawn here, so only the call is kept.</summary>
        public void LookAt(Vector3 worldPosition) { }

        /// <summary>Turns the position around the axis through point by angle degrees.</summary>
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            position = point + Rotate(position - point, axis, angle);
        }

        static Vector3 Rotate(Vector3 v, Vector3 axis, float angle)
        {
            var length = (float)Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            float x = axis.x / length, y = axis.y / length, z = axis.z / length;
            var radians = angle * Math.PI / 180.0;
            float c = (float)Math.Cos(radians), s = (float)Math.Sin(radians);
            var dot = x * v.x + y * v.y + z * v.z;
            return new Vector3(
                v.x * c + (y * v.z - z * v.y) * s + x * dot * (1 - c),
                v.y * c + (z * v.x - x * v.z) * s + y * dot * (1 - c),
                v.z * c + (x * v.y - y * v.x) * s + z * dot * (1 - c));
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

        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
    }

    public struct Vector2
    {
        public float x, y;
    }

    public struct Rect
    {
        public float x, y, width, height;
    }

    public sealed class Camera : Behaviour { }

    public sealed class Canvas : Behaviour { }

    public class Collider : Component { }

    public sealed class AudioClip : Object { }

    public sealed class Texture2D : Object { }

    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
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

    /// <summary>Makes a coroutine wait this many seconds of scaled time.</summary>
    public sealed class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HideInInspector : Attribute { }

    public static class Time
    {
        public static float timeScale { get; set; } = 1f;
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
    }

    public enum ScreenOrientation { LandscapeLeft }

    public static class Screen
    {
        public static ScreenOrientation orientation { get; set; }
    }

    public enum RuntimePlatform { Android }

    public static class Application
    {
        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static bool isEditor => false;
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }
    }

    /// <summary>Saved settings, kept in PlayerPrefs.txt beside the program as key=value lines.</summary>
    public static class PlayerPrefs
    {
        static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
        static Dictionary<string, string> values;

        static Dictionary<string, string> Values => values ??= File.Exists(file)
            ? File.ReadAllLines(file).Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1])
            : new Dictionary<string, string>();

        public static string GetString(string key) => Values.TryGetValue(key, out var value) ? value : "";

        public static int GetInt(string key) => int.TryParse(GetString(key), out var value) ? value : 0;

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
        }

        public static void SetInt(string key, int value) => SetString(key, value.ToString());

        public static void DeleteAll()
        {
            Values.Clear();
            File.Delete(file);
        }
    }

    /// <summary>The engine's part: the scene's objects, the running coroutines and the frame loop.</summary>
    public static class Host
    {
        internal sealed class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator body;
            public float resumeAt;
            public int lastFrame;
        }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Routine> routines = new List<Routine>();
        static int frame;

        /// <summary>Unloads the scene: its objects and coroutines are gone, as on a scene load.</summary>
        public static void NewScene()
        {
            objects.Clear();
            routines.Clear();
        }

        /// <summary>
        /// Runs one frame of the given real seconds: scaled time advances by seconds * Time.timeScale, each
        /// active script gets Start once and then Update, and coroutines whose wait is over go on.
        /// </summary>
        public static void RunFrame(float seconds)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            var scripts = objects.Where(o => o.activeSelf).SelectMany(o => o.components)
                .OfType<MonoBehaviour>().Where(s => s.enabled).ToList();
            foreach (var script in scripts.Where(s => !s.started))
            {
                script.started = true;
                script.Call("Start", null);
            }
            foreach (var script in scripts)
                script.Call("Update", null);
            foreach (var routine in routines.ToList())
                if (routine.lastFrame < frame && Time.time >= routine.resumeAt && routine.owner.gameObject.activeSelf)
                    Step(routine);
        }

        /// <summary>Runs a coroutine on to its next yield, and keeps it while it has one.</summary>
        internal static void Step(Routine routine)
        {
            routines.Remove(routine);
            if (!routine.body.MoveNext())
                return;
            routine.lastFrame = frame;
            routine.resumeAt = Time.time + (routine.body.Current is WaitForSeconds wait ? wait.seconds : 0f);
            routines.Add(routine);
        }
    }
}

namespace UnityEngine.UI
{
    public sealed class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public sealed class Scrollbar : Behaviour
    {
        float value;

        /// <summary>Held between 0 and 1, as Unity does.</summary>
        public float size
        {
            get => value;
            set => this.value = Math.Clamp(value, 0f, 1f);
        }
    }
}
