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

    // The scenes' art is not here: loading one clears the old scene's objects (unless additive), at the end of
    // the frame, as the engine does, and puts in the objects that the game's code looks up there, when the data
    // folder holds them: each file DataFolder/Scenes/<scene>/<root>.prefab (the text form of Prefab.cs) is a root
    // object of the scene. A scene without a folder is the blank placeholder: it holds nothing.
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
                string folder = System.IO.Path.Combine(System.IO.Path.Combine(StandInHost.DataFolder, "Scenes"), sceneName);
                if (!System.IO.Directory.Exists(folder)) return;
                foreach (string file in System.IO.Directory.GetFiles(folder, "*.prefab"))
                {
                    string root = System.IO.Path.GetFileNameWithoutExtension(file);
                    Object.Instantiate(PrefabText.Read(root, System.IO.File.ReadAllLines(file, System.Text.Encoding.UTF8))).name = root;
                }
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
