// Stand-in for the rest of the Unity engine API the game's scripts call: simulated time, PlayerPrefs
// kept in memory, host-set input and IMGUI buttons, the screen, the console, the application,
// audio, particles, renderers, cameras, assets (blank placeholders) and the Android bridge.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    // One frame is 1/60 s of real time; game time runs at timeScale.
    public static class Time
    {
        public static float timeScale = 1f;
        public static float time { get; private set; }
        public static float realtimeSinceStartup { get; private set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float unscaledDeltaTime => 1f / 60f;
        public static float deltaTime => unscaledDeltaTime * timeScale;

        internal static void Advance()
        {
            time += deltaTime;
            timeSinceLevelLoad += deltaTime;
            realtimeSinceStartup += unscaledDeltaTime;
        }

        internal static void Reset()
        {
            timeScale = 1f;
            time = realtimeSinceStartup = timeSinceLevelLoad = 0f;
        }
    }

    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public static void SetInt(string key, int value) => values[key] = value;
        public static int GetInt(string key) => values.TryGetValue(key, out object v) && v is int i ? i : 0;
        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out object v) && v is string s ? s : "";
        public static void DeleteAll() => values.Clear();
    }

    public enum KeyCode { RightArrow = 275, LeftArrow = 276 }

    public struct Touch
    {
        public Vector2 position { get; set; }
    }

    // Set by the host.
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static int touchCount => touches.Length;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0f;
    }

    public static class GUIUtility
    {
        public static int hotControl;
    }

    public static class GUI
    {
        public static Color color = Color.white, backgroundColor = Color.white;

        // Held while a touch lies in the rectangle (GUI space: y from the top).
        public static bool RepeatButton(Rect position, Texture image)
        {
            foreach (Touch touch in Input.touches)
                if (position.Contains(new Vector2(touch.position.x, Screen.height - touch.position.y)))
                {
                    GUIUtility.hotControl = 1;
                    return true;
                }
            return false;
        }
    }

    // A fixed landscape screen.
    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
    }

    public static class Debug
    {
        public static void Log(object message) => Engine.Print(message + "");
        public static void LogError(object message) => Engine.Print("Error: " + message);
        // Drawn in the editor's scene view only, which is not here.
        public static void DrawLine(Vector3 start, Vector3 end, Color color) { }
    }

    public enum RuntimePlatform { Android = 11, LinuxPlayer = 13 }

    public enum NetworkReachability { NotReachable, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>
        /// The platform is always LinuxPlayer here, so checks for Android never pass.
        /// </summary>
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        // Set by the host.
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) => Engine.Print("open URL: " + url);
    }

    public class Texture : Object { }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class Mesh : Object { }
    public class MeshFilter : Component { }

    public class Material : Object
    {
        readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
        public Vector2 GetTextureOffset(string propertyName) => offsets.TryGetValue(propertyName, out Vector2 v) ? v : new Vector2();
    }

    public class Renderer : Component
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        /// <summary>
        /// Any camera tagged MainCamera counts here, enabled or not, whereas Unity picks the first
        /// enabled one.
        /// </summary>
        public static Camera main => Engine.All<Camera>().Find(c => c.tag == "MainCamera");
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, playOnAwake;
        public float volume = 1f, pitch = 1f;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // isPlaying stays true until Stop here, whereas in Unity it turns false when a clip
            // that does not loop ends.
            isPlaying = true;
            Engine.Print("sound: " + (clip ? clip.name : "none"));
        }

        public void Stop() => isPlaying = false;
    }

    public class ParticleSystem : Component
    {
        public float time;
        public bool isPlaying { get; private set; }
        public bool isStopped => !isPlaying;
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public void Simulate(float t, bool withChildren, bool restart)
        {
            // withChildren is ignored and only time moves here, while Unity also simulates child
            // systems and the particles themselves.
            time = restart ? t : time + t;
        }
    }

    // The Android bridge: off Android it throws, as the engine does.
    public class AndroidJavaObject
    {
        protected static Exception OffAndroid() => new InvalidOperationException("AndroidJavaObject works on Android only");
        public T Call<T>(string methodName, params object[] args) => throw OffAndroid();
        public T Get<T>(string fieldName) => throw OffAndroid();
        public T GetStatic<T>(string fieldName) => throw OffAndroid();
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) => throw OffAndroid();
    }
}
