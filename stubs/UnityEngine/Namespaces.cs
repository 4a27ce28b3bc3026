// Part of the stand-in for the Unity engine: the engine's smaller namespaces that the files import.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal Scene(string name) { this.name = name; }
        public string name { get; private set; }
        // The roots of the loaded scenes, apart from those kept by DontDestroyOnLoad.
        public GameObject[] GetRootGameObjects()
        {
            System.Collections.Generic.List<GameObject> r = new System.Collections.Generic.List<GameObject>();
            foreach (GameObject go in StandInHost.Objects()) if (go.transform.parent == null && !go.m_keepOnLoad) r.Add(go);
            return r.ToArray();
        }
    }

    // Scenes hold no content here: loading one only clears the old scene's objects (unless additive),
    // at the end of the frame, as the engine does.
    public static class SceneManager
    {
        static string s_active = "";
        public static Scene GetActiveScene() { return new Scene(s_active); }
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode)
        {
            StandInHost.AtFrameEnd(() =>
            {
                if (mode == LoadSceneMode.Single) { StandInHost.ClearScene(); s_active = sceneName; }
            });
        }
    }
}
namespace UnityEngine.UI
{
    public abstract class Graphic : UnityEngine.MonoBehaviour { }
}
namespace UnityEngine.EventSystems
{
    public class EventSystem : UnityEngine.MonoBehaviour { }
}
namespace UnityEngine.Events
{
    public delegate void UnityAction();
}
namespace UnityEngine.Rendering
{
    public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}
namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser { }
}
