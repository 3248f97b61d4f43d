// Stand-in for the Unity engine (namespaces UnityEngine and UnityEngine.UI): the members that the
// scripts of src/ call, and Engine, the host's side (build list, touches, frames). It renders and
// sounds nothing: clips and materials are placeholders with a name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>False for null and for objects of a scene that was unloaded; == stays reference equality.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;
        public override string ToString() => name;
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        bool active = true;
        internal readonly List<Component> components = new List<Component>();

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeInHierarchy => active;
        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Awake runs at once when the object is active.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            if (active && component is MonoBehaviour behaviour)
                behaviour.Call("Awake");
            return component;
        }

        public static GameObject FindGameObjectWithTag(string tag) =>
            Engine.objects.Find(o => o.active && o.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = new Quaternion(0, 0, 0, 1);
        public Vector3 eulerAngles => rotation.eulerAngles;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        internal void Call(string method)
        {
            if (this)
                GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    ?.Invoke(this, null);
        }

        public void Invoke(string methodName, float time) => Engine.After(this, time, () => Call(methodName));

        /// <summary>Runs the routine up to its first yield; it resumes when its WaitForSeconds has passed, else next frame.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                Engine.After(this, (routine.Current as WaitForSeconds)?.seconds ?? 0, () => StartCoroutine(routine));
        }

        public static void print(object message) => Console.Error.WriteLine(message);
    }

    public sealed class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenuAttribute : Attribute
    {
        public AddComponentMenuAttribute(string menuName) { }
    }

    public static class Time
    {
        public static float timeScale = 1;
        /// <summary>Game time in seconds, on the scaled clock.</summary>
        public static float time { get; internal set; }
        internal static float unscaledTime;
    }

    public static class Application
    {
        public static int loadedLevel { get; internal set; }

        /// <summary>Scene i of Engine.Scenes replaces the loaded scene's objects, their Invokes and coroutines; an index outside the list changes nothing.</summary>
        public static void LoadLevel(int index)
        {
            if (index < 0 || index >= Engine.Scenes.Count)
                return;
            Engine.Unload();
            loadedLevel = index;
            Engine.Scenes[index]();
        }
    }

    /// <summary>Kept in memory for the process; an unset key reads 0.</summary>
    public static class PlayerPrefs
    {
        internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) => values.TryGetValue(key, out var value) ? value : 0;
        public static void SetInt(string key, int value) => values[key] = value;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase { get; set; }
        public Vector2 deltaPosition { get; set; }
    }

    public static class Input
    {
        public static int touchCount => Engine.Touches.Count;
        public static Touch GetTouch(int index) => Engine.Touches[index];
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        /// <summary>Degrees, applied z first, then x, then y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            float h = MathF.PI / 360;
            float sx = MathF.Sin(x * h), cx = MathF.Cos(x * h), sy = MathF.Sin(y * h), cy = MathF.Cos(y * h);
            float sz = MathF.Sin(z * h), cz = MathF.Cos(z * h);
            return new Quaternion(cy * sx * cz + sy * cx * sz, sy * cx * cz - cy * sx * sz,
                cy * cx * sz - sy * sx * cz, cy * cx * cz + sy * sx * sz);
        }

        public Vector3 eulerAngles
        {
            get
            {
                float d = 180 / MathF.PI;
                float pitch = MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
                float yaw = MathF.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
                float roll = MathF.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
                return new Vector3((pitch * d + 360) % 360, (yaw * d + 360) % 360, (roll * d + 360) % 360);
            }
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v + w t + u x t, with u the vector part of q and t = 2 u x v
            float tx = 2 * (q.y * v.z - q.z * v.y), ty = 2 * (q.z * v.x - q.x * v.z), tz = 2 * (q.x * v.y - q.y * v.x);
            return new Vector3(v.x + q.w * tx + q.y * tz - q.z * ty, v.y + q.w * ty + q.z * tx - q.x * tz,
                v.z + q.w * tz + q.x * ty - q.y * tx);
        }
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    /// <summary>A placeholder clip: a name and a length in seconds, no sound data.</summary>
    public sealed class AudioClip : Object
    {
        public float length;
    }

    public class AudioSource : Component
    {
        AudioClip current;
        float end;
        public bool playOnAwake = true;

        /// <summary>Assigning a clip stops the one that plays and does not play the new one.</summary>
        public AudioClip clip
        {
            get => current;
            set { Stop(); current = value; }
        }

        /// <summary>From Play until Stop or until the clip's length has passed, on the unscaled clock; false with no clip.</summary>
        public bool isPlaying => current != null && Time.unscaledTime < end;

        public void Play() => end = Time.unscaledTime + (current?.length ?? 0);
        public void Stop() => end = 0;
    }

    public sealed class Material : Object { }

    public class Renderer : Component
    {
        Material[] stored = new Material[0];

        /// <summary>The getter returns a copy; the setter stores the array.</summary>
        public Material[] materials
        {
            get => (Material[])stored.Clone();
            set => stored = value;
        }
    }

    /// <summary>The host's side of the engine: the build list, the touches of a frame and the frame loop.</summary>
    public static class Engine
    {
        /// <summary>The build list: each entry builds its scene's objects.</summary>
        public static readonly List<Action> Scenes = new List<Action>();
        /// <summary>The touches of the next frame; cleared after it.</summary>
        public static readonly List<Touch> Touches = new List<Touch>();
        internal static List<GameObject> objects = new List<GameObject>();
        static readonly List<(MonoBehaviour owner, float due, Action run)> timers = new List<(MonoBehaviour, float, Action)>();

        internal static void After(MonoBehaviour owner, float seconds, Action run) => timers.Add((owner, Time.time + seconds, run));

        internal static void Unload()
        {
            foreach (var o in objects)
            {
                o.destroyed = true;
                o.components.ForEach(c => c.destroyed = true);
            }
            objects = new List<GameObject>();
            timers.Clear();
        }

        /// <summary>One frame: time moves on, then Start for new scripts, Update for all, and the Invokes and coroutines that are due.</summary>
        public static void Frame(float deltaTime)
        {
            Time.unscaledTime += deltaTime;
            Time.time += deltaTime * Time.timeScale;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
            foreach (var b in behaviours.Where(b => !b.started))
            {
                b.started = true;
                b.Call("Start");
            }
            behaviours.ForEach(b => b.Call("Update"));
            foreach (var timer in timers.Where(t => t.due <= Time.time).OrderBy(t => t.due).ToList())
            {
                timers.Remove(timer);
                if (timer.owner)
                    timer.run();
            }
            Touches.Clear();
        }

        /// <summary>Runs frames for the given seconds of unscaled time.</summary>
        public static void Run(float seconds, float deltaTime = 0.25f)
        {
            for (float end = Time.unscaledTime + seconds; Time.unscaledTime < end;)
                Frame(deltaTime);
        }

        /// <summary>An empty scene at time 0, with no build list and no saved values.</summary>
        public static void Reset()
        {
            Unload();
            Scenes.Clear();
            Touches.Clear();
            PlayerPrefs.values.Clear();
            Time.time = Time.unscaledTime = 0;
            Time.timeScale = 1;
            Application.loadedLevel = 0;
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
