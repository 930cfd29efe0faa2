// Stand-in for Unity's UI (UnityEngine.UI), events (UnityEngine.Events) and scene manager
// (UnityEngine.SceneManagement): only what the game's scripts call.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public class UnityEvent
    {
        readonly List<UnityAction> listeners = new List<UnityAction>();
        public void AddListener(UnityAction call) => listeners.Add(call);

        public void Invoke()
        {
            foreach (UnityAction call in listeners.ToArray()) call();
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        /// <summary>
        /// Left unset this stays null, unlike Unity, whose Image.material returns a default
        /// material in that case.
        /// </summary>
        public Material material;
        public Color color = Color.white;
    }

    public class Slider : MonoBehaviour
    {
        float current;
        /// <summary>
        /// Changing these leaves value as it is, unlike Unity's Slider, which clamps it again.
        /// </summary>
        public float minValue = 0f, maxValue = 1f;
        public float value
        {
            get => current;
            set => current = Mathf.Clamp(value, minValue, maxValue);
        }
    }

    public class Button : MonoBehaviour
    {
        public UnityEvent onClick = new UnityEvent();
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex => Engine.BuildIndex(name);
    }

    // A load or unload happens at the end of the frame.
    public static class SceneManager
    {
        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single) => Engine.Load(sceneName, mode);
        public static void LoadScene(int sceneBuildIndex) => Engine.Load(Engine.SceneName(sceneBuildIndex), LoadSceneMode.Single);
        public static AsyncOperation LoadSceneAsync(string sceneName) => Engine.Load(sceneName, LoadSceneMode.Single);
        public static AsyncOperation UnloadSceneAsync(string sceneName) => Engine.Unload(sceneName);
        public static Scene GetActiveScene() => new Scene { name = Engine.active };
    }
}
