// Stand-in for the Unity engine, which can't be had here: a plain scene of game objects and
// components with only the members that the game's scripts, the example and the tests call.
// Nothing is rendered, no physics runs and no device is touched; Host, at the end, does the
// engine's own part: it steps the frames and empties the scene.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        internal virtual bool dead => destroyed;

        // A destroyed object compares equal to null and tests false, as in the engine.
        public static implicit operator bool(Object o) => !(o is null) && !o.dead;
        public static bool operator ==(Object a, Object b) => a ? (object)a == b : !b;
        public static bool operator !=(Object a, Object b) => !(a == b);

        /// <summary>
        /// Fields are copied as they stand, so a field that points at an object or list inside the
        /// original still points at the original's; Unity copies serialized fields and redirects
        /// references within the copied hierarchy to the copies.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object => Host.Clone(original);

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) => Host.destroyQueue.Add(obj);
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";
        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;
        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            Host.scene.Add(this);
        }

        /// <summary>
        /// Only the flag changes: no OnEnable or OnDisable is called, as Unity would call them.
        /// </summary>
        public void SetActive(bool value) => activeSelf = value;

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            // Awake runs at once even on an inactive object; Unity defers it until the object
            // first becomes active.
            Host.Call(component, "Awake");
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        // The object first, then its children.
        public T GetComponentInChildren<T>() => Tree().SelectMany(g => g.components).OfType<T>().FirstOrDefault();

        internal IEnumerable<GameObject> Tree() => transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this);

        /// <summary>
        /// Matches the name only; Unity also accepts a path such as Parent/Child.
        /// </summary>
        public static GameObject Find(string name) => Host.scene.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

        /// <summary>
        /// A tag that is not defined gives an empty array here, unlike Unity, which throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.scene.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();

        // Calls that method, private ones too, on each behaviour of the object.
        public void SendMessage(string methodName, object value)
        {
            foreach (var behaviour in components.OfType<MonoBehaviour>().ToList())
                Host.Call(behaviour, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        internal override bool dead => destroyed || gameObject.dead;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal Component Copy()
        {
            var copy = (Component)MemberwiseClone();
            if (copy is MonoBehaviour behaviour)
                behaviour.started = false;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine) => Host.Resume(this, routine);
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        private Transform parentTransform;
        private Vector3 worldPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        /// <summary>
        /// Kept exactly as set and not applied to children: Unity reports euler angles within 0 to
        /// 360 and turns children with their parent.
        /// </summary>
        public Vector3 eulerAngles;

        // Moving an object moves its children with it.
        public Vector3 position
        {
            get => worldPosition;
            set
            {
                var shift = value - worldPosition;
                worldPosition = value;
                foreach (var child in children)
                    child.position += shift;
            }
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(eulerAngles);
            set => eulerAngles = value.eulerAngles;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
            }
        }

        /// <summary>
        /// Direct children by name only; Unity's Transform.Find also takes paths.
        /// </summary>
        public Transform Find(string name) => children.FirstOrDefault(c => c.gameObject.name == name);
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
        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
        /// <summary>
        /// Exact comparison; Unity's == counts vectors within a tiny distance of each other as
        /// equal.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
        public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
        public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
    }

    // Held as x, y, z, w; turned to and from euler angles in degrees (z, then x, then y).
    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        private const float Degree = MathF.PI / 180;

        public static Quaternion Euler(Vector3 e)
        {
            var q = System.Numerics.Quaternion.CreateFromYawPitchRoll(e.y * Degree, e.x * Degree, e.z * Degree);
            return new Quaternion(q.X, q.Y, q.Z, q.W);
        }

        /// <summary>
        /// Angles come out between -180 and 180 (x within -90 to 90), while Unity reports them
        /// within 0 to 360.
        /// </summary>
        public Vector3 eulerAngles => new Vector3(
            MathF.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1)),
            MathF.Atan2(2 * (w * y + x * z), 1 - 2 * (x * x + y * y)),
            MathF.Atan2(2 * (w * z + x * y), 1 - 2 * (x * x + z * z))) * (1 / Degree);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static float Ceil(float f) => MathF.Ceiling(f);
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();

        // The upper bound is left out.
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    // In memory only.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, object> store = new Dictionary<string, object>();

        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteKey(string key) => store.Remove(key);
        public static void DeleteAll() => store.Clear();
        public static void SetString(string key, string value) => store[key] = value;
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetFloat(string key, float value) => store[key] = value;
        public static string GetString(string key) => store.GetValueOrDefault(key) as string ?? "";
        public static int GetInt(string key) => store.GetValueOrDefault(key) is int value ? value : 0;
        public static float GetFloat(string key) => store.GetValueOrDefault(key) is float value ? value : 0;
    }

    public enum RuntimePlatform { OSXPlayer, WindowsPlayer, LinuxPlayer, IPhonePlayer }

    public static class Application
    {
        // The host sets it; by default the machine's own platform.
        public static RuntimePlatform platform { get; set; } = OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer
            : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
    }

    // No device: vibrations are counted.
    public static class Handheld
    {
        public static int vibrations;
        public static void Vibrate() => vibrations++;
    }

    public class Sprite : Object { }

    public class AudioClip : Object { }

    // No sound: each clip played is recorded with the volume at that moment.
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public readonly List<(AudioClip clip, float volume)> played = new List<(AudioClip, float)>();
        public void PlayOneShot(AudioClip clip) => played.Add((clip, volume));
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
    }

    // Set by the host: no physics runs.
    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Collider2D : Behaviour { }

    public class Canvas : Behaviour { }

    public class Camera : Behaviour
    {
        public static Camera main => Host.All<Camera>().FirstOrDefault(c => c.gameObject.tag == "MainCamera");
    }

    // The host's part, outside the engine's API.
    public static class Host
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> destroyQueue = new List<Object>();
        private static readonly List<(MonoBehaviour owner, IEnumerator routine, int frame, float time)> waiting = new List<(MonoBehaviour, IEnumerator, int, float)>();
        private static int frame;
        private static float time;

        // Advances the scene one frame: Start where due, Update, coroutines, tweens, then the
        // deferred destroys.
        public static void Step(float deltaTime)
        {
            frame++;
            time += deltaTime;
            var behaviours = All<MonoBehaviour>();
            foreach (var behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var behaviour in behaviours.Where(b => b))
                Call(behaviour, "Update");
            foreach (var entry in waiting.ToList().Where(w => w.frame <= frame && w.time <= time))
            {
                waiting.Remove(entry);
                if (entry.owner)
                    Resume(entry.owner, entry.routine);
            }
            DG.Tweening.DOTween.Update(deltaTime);
            foreach (var obj in destroyQueue.ToList())
            {
                obj.destroyed = true;
                if (obj is Component component)
                    component.gameObject.components.Remove(component);
                else if (obj is GameObject gameObject)
                {
                    gameObject.transform.parent = null;
                    foreach (var part in gameObject.Tree().ToList())
                    {
                        part.destroyed = true;
                        scene.Remove(part);
                    }
                }
            }
            destroyQueue.Clear();
        }

        // Empties the scene, with its coroutines and tweens.
        public static void Reset()
        {
            scene.Clear();
            destroyQueue.Clear();
            waiting.Clear();
            DG.Tweening.DOTween.Clear();
        }

        // Takes an object and its children out of the scene, to be copied with Instantiate.
        public static GameObject Prefab(GameObject gameObject)
        {
            foreach (var part in gameObject.Tree())
                scene.Remove(part);
            return gameObject;
        }

        internal static List<T> All<T>() => scene.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToList();

        internal static void Call(object target, string method, params object[] args) =>
            target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                ?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);

        // Runs a coroutine up to its next yield: null waits a frame, WaitForSeconds its time.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, frame + 1, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        internal static T Clone<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            var root = original as GameObject ?? (original as Component).gameObject;
            var copy = CloneTree(root, null, copies);
            copy.name = root.name + "(Clone)";
            foreach (var component in copy.Tree().SelectMany(g => g.components).ToList())
                Call(component, "Awake");
            return (T)copies[original];
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            copy.transform.position = source.transform.position;
            copy.transform.localScale = source.transform.localScale;
            copy.transform.eulerAngles = source.transform.eulerAngles;
            copy.transform.parent = parent;
            copies[source] = copy;
            copies[source.transform] = copy.transform;
            foreach (var component in source.components.Where(c => !(c is Transform)))
            {
                var clone = component.Copy();
                clone.gameObject = copy;
                copy.components.Add(clone);
                copies[component] = clone;
            }
            foreach (var child in source.transform.children)
                CloneTree(child.gameObject, copy.transform, copies);
            return copy;
        }
    }
}

// AudioManager imports this namespace and calls nothing in it.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager { }
}
