// Stand-in for the Unity engine: the members the game's scripts call, with no physics, rendering
// or sound. Engine.cs beside it runs the frames.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;
        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>
        /// Only this bool test sees destruction. == is plain reference equality here, so a
        /// destroyed object is not == null, unlike Unity, where it is.
        /// </summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>
        /// Destruction happens at once here, with OnDestroy called during the call; Unity delays it
        /// until after the current Update loop.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj == null || obj.destroyed) return;
            obj.destroyed = true;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                Engine.objects.Remove(go);
                foreach (Component part in go.components.ToArray()) Destroy(part);
            }
            else if (obj is Component)
            {
                ((Component)obj).gameObject.components.Remove((Component)obj);
                Engine.Call(obj, "OnDestroy");
            }
        }

        public static void DestroyImmediate(Object obj) { Destroy(obj); }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject copy = new GameObject(original.name + "(Clone)");
            copy.SetActive(false);
            copy.layer = original.layer;
            copy.tag = original.tag;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            // Components are shallow copies, so a field pointing to another component of the
            // original still points there; Unity remaps such references to the clone.
            foreach (Component part in original.components)
                if (!(part is Transform)) copy.components.Add(part.CopyTo(copy));
            copy.SetActive(true);
            return copy;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }

        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }

        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool kept;
        public Transform transform { get; private set; }
        public int layer;
        public string tag = "Untagged";
        public bool activeSelf { get; private set; }

        public GameObject(string name)
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            transform = AddComponent<Transform>();
        }

        /// <summary>
        /// Activating runs only Awake, and only the first time; OnEnable and OnDisable are never
        /// called here, though Unity calls them on each change.
        /// </summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value) foreach (Component part in components.ToArray()) part.Wake();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T part = new T();
            part.gameObject = this;
            components.Add(part);
            if (activeSelf) part.Wake();
            return part;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public void SendMessage(string methodName, object value)
        {
            foreach (Component part in components.ToArray())
                if (!part.destroyed) Engine.Call(part, methodName, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal void Wake()
        {
            if (awoken) return;
            awoken = true;
            Engine.Call(this, "Awake");
        }

        internal Component CopyTo(GameObject owner)
        {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Behaviour : Component { public bool enabled = true; }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(string methodName) { Engine.Run(this, (System.Collections.IEnumerator)Engine.Call(this, methodName)); }
        public void Invoke(string methodName, float time) { Engine.Later(this, methodName, time); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public enum ForceMode { Impulse }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        // A mass of 1: an impulse adds to the velocity.
        public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
    }

    public class Collider : Component { }
    public class Collision { }
    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        bool played;
        public void Play() { played = true; }
        /// <summary>
        /// Stays true after Play until the source is disabled; in Unity it turns false once
        /// playback ends.
        /// </summary>
        public bool isPlaying { get { return played && enabled; } }
    }

    public class Texture : Object { public int width, height; }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture;
        /// <summary>
        /// The rect and pivot are ignored here; Unity cuts the sprite from that rect of the
        /// texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite { texture = texture }; }
    }

    public class Camera : Behaviour { public float orthographicSize = 5; }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(); } }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 way = target - current;
            float distance = way.magnitude;
            return distance <= maxDistanceDelta ? target : current + way * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        // Kept as the Euler angles it was made from, in degrees from 0 to 360.
        Vector3 angles;
        public static Quaternion identity { get { return new Quaternion(); } }
        public Vector3 eulerAngles { get { return angles; } }

        public static Quaternion Euler(float x, float y, float z)
        {
            return new Quaternion { angles = new Vector3((x % 360 + 360) % 360, (y % 360 + 360) % 360, (z % 360 + 360) % 360) };
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }
    }

    public static class Mathf
    {
        public static float Sign(float f) { return f >= 0 ? 1 : -1; }

        public static float MoveTowards(float current, float target, float maxDelta)
        {
            return Math.Abs(target - current) <= maxDelta ? target : current + Sign(target - current) * maxDelta;
        }

        public static float MoveTowardsAngle(float current, float target, float maxDelta)
        {
            // The shortest way round, from -180 to 180 degrees; the target itself once within a step.
            float delta = ((target - current) % 360 + 540) % 360 - 180;
            return Math.Abs(delta) <= maxDelta ? target : current + Sign(delta) * maxDelta;
        }
    }

    public static class Time
    {
        public static float fixedDeltaTime = 0.02f;
        public static float timeScale = 1;
        public static float time { get { return (float)Engine.time; } }
        /// <summary>
        /// In Update too this is one fixed step times timeScale; Unity gives the measured frame
        /// time there.
        /// </summary>
        public static float deltaTime { get { return fixedDeltaTime * timeScale; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime
    {
        internal float seconds;
        public WaitForSecondsRealtime(float time) { seconds = time; }
    }

    public struct LayerMask
    {
        // Unity's built-in layers, and the game's own IgnorePlayer at 8.
        static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null, "IgnorePlayer" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
    }

    public static class PlayerPrefs
    {
        // Kept in memory; Save writes them to this file in the working folder, read back at first use.
        const string file = "PlayerPrefs.txt";
        static Dictionary<string, int> values;

        static Dictionary<string, int> Values()
        {
            if (values == null)
            {
                values = new Dictionary<string, int>();
                if (File.Exists(file))
                    foreach (string[] pair in File.ReadAllLines(file).Select(l => l.Split('\t')))
                        values[pair[0]] = int.Parse(pair[1]);
            }
            return values;
        }

        public static int GetInt(string key, int defaultValue)
        {
            int value;
            return Values().TryGetValue(key, out value) ? value : defaultValue;
        }

        public static void SetInt(string key, int value) { Values()[key] = value; }
        public static void Save() { File.WriteAllLines(file, Values().Select(pair => pair.Key + "\t" + pair.Value)); }
        /// <summary>
        /// Only the memory is cleared; the file keeps its keys until the next Save overwrites it,
        /// whereas Unity's DeleteAll removes them from storage.
        /// </summary>
        public static void DeleteAll() { values = new Dictionary<string, int>(); }
    }

    public static class Resources
    {
        // One asset, named after its file, for each file under the output's Resources/<path>/.
        public static T[] LoadAll<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources", path);
            if (!Directory.Exists(folder)) return new T[0];
            return Directory.GetFiles(folder).Select(f => new T { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }

    public enum RuntimePlatform { Android, WindowsEditor }

    public static class Application
    {
        // The game is built for Android; the host may set another platform.
        public static RuntimePlatform platform = RuntimePlatform.Android;
        public static string openedURL;

        public static void OpenURL(string url)
        {
            // Only logs and records the URL; Unity opens it with the system.
            Debug.Log("Open URL: " + url);
            openedURL = url;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        UnityAction calls;
        public void AddListener(UnityAction call) { calls += call; }
        public void Invoke() { if (calls != null) calls(); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text; }
    public class Image : Behaviour { public Sprite sprite; }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public Events.UnityEvent onClick = new Events.UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        internal static string active = "";

        public static Scene GetActiveScene() { return new Scene { name = active }; }

        // Takes effect at once: every object not kept by DontDestroyOnLoad goes.
        public static void LoadScene(string sceneName)
        {
            // Unity completes the load on the next frame; here the old objects go during this
            // call.
            Debug.Log("Load scene " + sceneName);
            foreach (GameObject go in Engine.objects.ToArray())
                if (!go.kept) Object.Destroy(go);
            active = sceneName;
        }
    }
}
