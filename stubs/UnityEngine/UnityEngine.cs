// Stands in for the game engine, so that the game's scripts build and run without it: objects,
// components, frames, input, coroutines, scene requests and trigger and collision messages.
// No physics, gravity, rendering or animation: a host (example/) builds the scenes and runs frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using N = System.Numerics;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> objects = new List<GameObject>();
        public static string[] scenes;
        public static int loaded, requested = -1;
        public static bool quit;
        internal static HashSet<KeyCode> held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();
        static List<(IEnumerator routine, float at)> routines = new List<(IEnumerator, float)>();

        public static void Load(int level)
        {
            objects.Clear();
            routines.Clear();
            loaded = level;
            requested = -1;
        }

        // Start on scripts not yet started, Update on active objects, coroutines, then the next step.
        // A script is also started before the first message that it is sent, as in the engine.
        public static void Frame(params KeyCode[] keys)
        {
            down = new HashSet<KeyCode>(keys.Except(held));
            held = new HashSet<KeyCode>(keys);
            Start();
            foreach (var script in Scripts().Where(s => s.gameObject.active))
                Call(script, "Update");
            foreach (var wait in routines.Where(r => r.at <= Time.time).ToList())
            {
                routines.Remove(wait);
                Resume(wait.routine);
            }
            objects.RemoveAll(o => o.destroyed);
            Time.time += Time.deltaTime;
        }

        internal static void Resume(IEnumerator routine)
        {
            // Every yielded value is cast to WaitForSeconds, so a routine that yields null throws
            // InvalidCastException in this stub, whereas Unity accepts null as a wait of one
            // frame.
            if (routine.MoveNext())
                routines.Add((routine, Time.time + ((WaitForSeconds)routine.Current).seconds));
        }

        public static void Trigger(GameObject a, GameObject b, string message)
        {
            Send(a, message, new Collider { gameObject = b });
            Send(b, message, new Collider { gameObject = a });
        }

        public static void Send(GameObject target, string message, object argument)
        {
            Start();
            foreach (var script in target.components.OfType<MonoBehaviour>())
                Call(script, message, argument);
        }

        static void Start()
        {
            foreach (var script in Scripts().Where(s => !s.started))
            {
                script.started = true;
                Call(script, "Start");
            }
        }

        static List<MonoBehaviour> Scripts() =>
            objects.Where(o => !o.destroyed).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();

        static void Call(MonoBehaviour script, string method, params object[] arguments) =>
            script.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(script, BindingFlags.DoNotWrapExceptions, null, arguments, null);
    }

    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a GameObject can be destroyed here, and passing a component throws
        /// InvalidCastException, while Unity's Destroy also removes single components.
        /// </summary>
        public static void Destroy(Object obj) => ((GameObject)obj).destroyed = true;
    }

    public class GameObject : Object
    {
        public Transform transform = new Transform();
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, destroyed;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
        }

        public bool active => activeSelf && !destroyed;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public void SetActive(bool value) => activeSelf = value;
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Engine.Resume(routine);
    }

    public class Transform
    {
        public Vector3 position;
        N.Matrix4x4 rotation = N.Matrix4x4.Identity;

        public Vector3 forward => N.Vector3.TransformNormal(N.Vector3.UnitZ, rotation);
        public Vector3 up => N.Vector3.TransformNormal(N.Vector3.UnitY, rotation);

        public void Rotate(Vector3 degrees) =>
            rotation = N.Matrix4x4.CreateFromYawPitchRoll(degrees.y * MathF.PI / 180, degrees.x * MathF.PI / 180, degrees.z * MathF.PI / 180) * rotation;

        public void LookAt(Transform target) => LookAt(target, Vector3.up);

        public void LookAt(Transform target, Vector3 worldUp)
        {
            N.Vector3 look = target.position - position;
            if (look == N.Vector3.Zero)
                return;
            var f = N.Vector3.Normalize(look);
            var r = N.Vector3.Normalize(N.Vector3.Cross(worldUp, f));
            var u = N.Vector3.Cross(f, r);
            rotation = new N.Matrix4x4(r.X, r.Y, r.Z, 0, u.X, u.Y, u.Z, 0, f.X, f.Y, f.Z, 0, 0, 0, 0, 1);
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
        public static Vector3 down => new Vector3(0, -1, 0);
        public static Vector3 left => new Vector3(-1, 0, 0);

        public static implicit operator N.Vector3(Vector3 v) => new N.Vector3(v.x, v.y, v.z);
        public static implicit operator Vector3(N.Vector3 v) => new Vector3(v.X, v.Y, v.Z);
        public static Vector3 operator +(Vector3 a, Vector3 b) => (N.Vector3)a + (N.Vector3)b;
        public static Vector3 operator -(Vector3 a, Vector3 b) => (N.Vector3)a - (N.Vector3)b;
        public static Vector3 operator *(Vector3 a, float d) => (N.Vector3)a * d;

        public static float Distance(Vector3 a, Vector3 b) => N.Vector3.Distance(a, b);

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            float distance = Distance(current, target);
            return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
        }
    }

    public static class Mathf
    {
        public static float Sin(float f) => MathF.Sin(f);
        public static int RoundToInt(float f) => (int)MathF.Round(f);
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is fixed at 0.02 seconds, so 50 frames make one second, unlike Unity, where it
        /// is measured for each frame.
        /// </summary>
        public static float time, deltaTime = 0.02f;
    }

    /// <summary>
    /// Only six keys exist here, while Unity's KeyCode has many more.
    /// </summary>
    public enum KeyCode { W, A, S, D, F, Space }

    public static class Input
    {
        public static bool GetKey(KeyCode key) => Engine.held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => Engine.down.Contains(key);
    }

    public static class Application
    {
        public static int loadedLevel => Engine.loaded;
        public static void LoadLevel(string name) => LoadLevel(Array.IndexOf(Engine.scenes, name));
        public static void LoadLevel(int index) => Engine.requested = index;
        /// <summary>
        /// This only sets a flag that the host loop reads, whereas Unity closes the running player.
        /// </summary>
        public static void Quit() => Engine.quit = true;
    }

    public class Rigidbody : Component
    {
        public Vector3 force;
        /// <summary>
        /// AddForce only sums into force and nothing moves the body, unlike Unity's Rigidbody,
        /// which changes its velocity through physics.
        /// </summary>
        public void AddForce(Vector3 f) => force += f;
    }

    public class Animator : Component
    {
        public string state;
        public void Play(string stateName) => state = stateName;
    }

    public class Collider : Component { }

    public class Collision { }

    public class WaitForSeconds
    {
        public float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}

namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
