// Plain stand-in for the Unity engine (UnityEngine), which is the host and is not rebuilt here.
// It holds only the members that the game's scripts call, and plays the engine's frame (Engine.Frame).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var clone = new GameObject(source.name + "(Clone)") { tag = source.tag };
            clone.SetActive(source.activeSelf);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.transform.localScale = source.transform.localScale;
            // Each component is copied shallowly, so an array field stays shared between the
            // original and the clone, while Unity gives the clone its own copy of serialized
            // arrays.
            foreach (var c in source.components.Where(c => c is not Transform))
                clone.components.Add(c.CloneTo(clone));
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        internal bool destroyed;
        bool active = true;
        public string tag = "Untagged";
        public readonly Transform transform;

        public GameObject(string name = "GameObject", params Type[] types)
        {
            this.name = name;
            transform = (Transform)AddComponent(typeof(Transform));
            foreach (var t in types) AddComponent(t);
            scene.Add(this);
        }

        public bool activeSelf => active;

        public void SetActive(bool value)
        {
            if (active && !value) Engine.Disable(this);
            active = value;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public static GameObject FindGameObjectWithTag(string tag) => scene.Find(g => g.active && g.tag == tag);
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneTo(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started, onEnableCalled;

        internal override Component CloneTo(GameObject owner)
        {
            var c = (MonoBehaviour)base.CloneTo(owner);
            c.started = c.onEnableCalled = false;
            return c;
        }

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform parentTransform;
        readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 eulerAngles;

        public Vector3 localPosition { get => local; set => local = value; }

        public Vector3 position
        {
            // This adds the parent's position only, while Unity also applies the parent's rotation
            // and scale, so a child of a turned or scaled parent lands elsewhere here.
            get => parentTransform == null ? local : parentTransform.position + local;
            set => local = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                var world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Quaternion rotation { get => new Quaternion { euler = eulerAngles }; set => eulerAngles = value.euler; }

        public Vector3 forward
        {
            get
            {
                float x = eulerAngles.x * Mathf.Deg2Rad, y = eulerAngles.y * Mathf.Deg2Rad;
                return new Vector3(MathF.Sin(y) * MathF.Cos(x), -MathF.Sin(x), MathF.Cos(y) * MathF.Cos(x));
            }
        }

        public Transform Find(string childName) => children.Find(c => c.gameObject.name == childName);

        public bool IsChildOf(Transform other)
        {
            for (var t = this; t != null; t = t.parentTransform)
                if (t == other) return true;
            return false;
        }

        // Turns the position round the point about the axis by angle degrees, and the transform with it.
        public void RotateAround(Vector3 point, Vector3 axis, float angle)
        {
            float length = MathF.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
            if (length == 0) return;
            var k = axis * (1 / length);
            var v = position - point;
            float a = angle * Mathf.Deg2Rad, cos = MathF.Cos(a), sin = MathF.Sin(a);
            float dot = k.x * v.x + k.y * v.y + k.z * v.z;
            var cross = new Vector3(k.y * v.z - k.z * v.y, k.z * v.x - k.x * v.z, k.x * v.y - k.y * v.x);
            position = point + v * cos + cross * sin + k * (dot * (1 - cos));
            // The angle is added to the Euler angles along the unit axis, which matches Unity for
            // a turn about the world up axis; for other axes Unity composes the rotations and the
            // angles can differ.
            eulerAngles = eulerAngles + k * angle;
        }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero => new Vector2(0, 0);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
    }

    // Plain stand-in: the rotation is kept as its Euler angles.
    public struct Quaternion
    {
        internal Vector3 euler;
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180;
        public static float Abs(float f) => Math.Abs(f);
        public static float Sqrt(float f) => MathF.Sqrt(f);
        public static float Pow(float f, float p) => MathF.Pow(f, p);
        public static int FloorToInt(float f) => (int)Math.Floor(f);

        // Eases current toward target, closing about two thirds of the gap every smoothTime seconds.
        public static float SmoothDamp(float current, float target, ref float currentVelocity, float smoothTime)
        {
            // This ignores the incoming currentVelocity and only writes it, while Unity's
            // SmoothDamp reads it to carry motion across frames. Example: with deltaTime 0.02 and
            // smoothTime 0.2, exp(-0.1) is about 0.905, so this frame closes about 9.5% of the
            // gap.
            float next = target + (current - target) * MathF.Exp(-Time.deltaTime / smoothTime);
            currentVelocity = (next - current) / Time.deltaTime;
            return next;
        }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
        public static int Range(int min, int max) => random.Next(min, max);
    }

    public static class Time
    {
        public static float time;
        /// <summary>
        /// Every frame here lasts a fixed 0.02 s, so 50 frames make one second, while Unity
        /// measures each frame's real length.
        /// </summary>
        public static float deltaTime = 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position, deltaPosition;
        public TouchPhase phase;
    }

    // The host's part sets the mouse and the touches.
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseHeld;
        public static Touch[] touches = new Touch[0];
        public static int touchCount => touches.Length;
        public static Touch GetTouch(int index) => touches[index];
        /// <summary>
        /// Only button 0 can be held in this stub, while Unity also reports buttons 1 and 2.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
    }

    public static class Screen
    {
        public static int width = 800, height = 480, sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum RuntimePlatform { LinuxPlayer, Android, IPhonePlayer }

    public static class Application
    {
        public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
        public static int loadedLevel = -1;
        public static string loadedLevelName = "";
        // Set by LoadLevel; the host's part clears it once it has built the level's scene.
        public static bool isLoadingLevel;

        public static void LoadLevel(int index)
        {
            Engine.Unload();
            isLoadingLevel = true;
            loadedLevel = index;
            loadedLevelName = "";
        }

        public static void LoadLevel(string name)
        {
            Engine.Unload();
            isLoadingLevel = true;
            loadedLevel = -1;
            loadedLevelName = name;
        }
    }

    // Kept in memory for the run.
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void Save() { }
        public static void DeleteAll() => prefs.Clear();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public static class Resources
    {
        // A Texture for a file under a Resources folder of the build output, else null.
        public static Object Load(string path)
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".png");
            return File.Exists(file) ? new Texture { name = Path.GetFileName(path) } : null;
        }
    }

    public class Texture : Object { }
    public class AudioClip : Object { }
    public class GUISkin : Object { }
    public class Collider : Component { }

    public class GUIText : Behaviour
    {
        public string text = "";
        public Vector2 pixelOffset;
        public int fontSize;
    }

    public class GUITexture : Behaviour
    {
        public Texture texture;
        public Rect pixelInset;

        // Inside the screen rectangle: the transform's place on the screen, moved by the pixel inset.
        public bool HitTest(Vector3 screenPosition)
        {
            float x = transform.position.x * Screen.width + pixelInset.x;
            float y = transform.position.y * Screen.height + pixelInset.y;
            return screenPosition.x >= x && screenPosition.x < x + pixelInset.width
                && screenPosition.y >= y && screenPosition.y < y + pixelInset.height;
        }
    }

    public class Animation : Behaviour
    {
        string playing;
        /// <summary>
        /// Here a clip counts as playing until another is played, while Unity ends a clip that
        /// doesn't loop when it finishes.
        /// </summary>
        public bool isPlaying => playing != null;
        public void Play() => playing = "default";
        public void Play(string animation) => playing = animation;
        public void CrossFade(string animation) => playing = animation;
        public void CrossFade(string animation, float fadeLength) => playing = animation;
        public bool IsPlaying(string animation) => playing == animation;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip, lastOneShot;
        public float volume = 1, pitch = 1;
        /// <summary>
        /// This is a writable flag that stays true until Stop, while in Unity isPlaying is
        /// read-only and turns false when the clip ends.
        /// </summary>
        public bool isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
        /// <summary>
        /// This plays nothing and ignores volumeScale, keeping only the clip, while Unity plays it
        /// over whatever the source is already playing.
        /// </summary>
        public void PlayOneShot(AudioClip oneShot, float volumeScale) => lastOneShot = oneShot;
    }

    // The host's part sets the text that the player types into the field.
    public static class GUI
    {
        public static GUISkin skin;
        public static string typedText;

        public static string TextField(Rect position, string text)
        {
            var result = typedText ?? text;
            typedText = null;
            return result;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    // Plain stand-in for the platform's social service: no account is signed in here; it keeps what it was asked.
    public static class Social
    {
        public static readonly List<string> asked = new List<string>();
        public static readonly LocalUser localUser = new LocalUser();
        public static void ShowLeaderboardUI() => asked.Add("ShowLeaderboardUI");
        public static void ShowAchievementsUI() => asked.Add("ShowAchievementsUI");

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            asked.Add($"ReportScore {score} {board}");
            callback(localUser.authenticated);
        }

        public static void ReportProgress(string achievement, double progress, Action<bool> callback)
        {
            asked.Add($"ReportProgress {achievement} {progress}");
            callback(localUser.authenticated);
        }

        public class LocalUser
        {
            public bool authenticated => false;
            public void Authenticate(Action<bool> callback) => callback(authenticated);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }
}
