// Stand-in for the Unity engine: UI components that hold their values, a sorting group, the
// scene manager, and the event-system namespace that the scripts name in a using.
using System;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
    public class Text : MonoBehaviour { public string text = ""; }
    public class Button : MonoBehaviour { public bool interactable = true; }
    public class Image : MonoBehaviour { public Color color = Color.white; public Sprite sprite; }
    public class Slider : MonoBehaviour { public float value; }
    public class Dropdown : MonoBehaviour { public int value; }
    public class InputField : MonoBehaviour { public string text = ""; }
    public class Toggle : MonoBehaviour { public bool isOn; }
}

namespace UnityEngine.Rendering
{
    public class SortingGroup : Behaviour { public int sortingOrder; }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : MonoBehaviour { }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single }

    public struct Scene
    {
        public string name;
    }

    // A load takes effect at the end of the frame: the scene is emptied, then sceneLoaded is raised.
    public static class SceneManager
    {
        internal static string activeName = "";
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene { name = activeName };
        public static void LoadScene(string sceneName) => EngineLoop.pendingScene = sceneName;

        internal static void RaiseLoaded(string name) => sceneLoaded?.Invoke(new Scene { name = name }, LoadSceneMode.Single);
    }
}
