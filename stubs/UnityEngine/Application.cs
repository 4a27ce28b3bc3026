// Part of the stand-in for the Unity engine: Application, Screen, PlayerPrefs, Resources, TextAsset, WWW and Debug.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace UnityEngine
{
    public enum RuntimePlatform { IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }
    public enum ThreadPriority { Low = 0, BelowNormal = 1, Normal = 2, High = 4 }

    public static class Application
    {
        static string Dir(string sub)
        {
            // Unlike Unity's install and data paths, these are folders under
            // StandInHost.DataFolder, created when they are first asked for.
            string d = sub == null ? StandInHost.DataFolder : Path.Combine(StandInHost.DataFolder, sub);
            Directory.CreateDirectory(d);
            return d;
        }
        public static string dataPath { get { return Dir(null); } }
        public static string persistentDataPath { get { return Dir("persistent"); } }
        public static string streamingAssetsPath { get { return Dir("StreamingAssets"); } }
        /// <summary>
        /// These are fixed values here, while Unity reports whether it runs in the editor and in
        /// play mode, the actual platform and the actual network state.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static int targetFrameRate { get; set; }
        public static bool runInBackground { get; set; }
        public static ThreadPriority backgroundLoadingPriority { get; set; }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }
        /// <summary>
        /// This only sets a flag on StandInHost, while Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { StandInHost.QuitRequested = true; }
        /// <summary>
        /// This prints the URL instead of opening it in a browser as Unity does.
        /// </summary>
        public static void OpenURL(string url) { Console.WriteLine("OpenURL: " + url); }
    }

    public enum GraphicsDeviceType { Null = 4 }

    // The machine the stand-in runs on; nothing here draws, so the graphics device is Null.
    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            get
            {
                byte[] h = System.Security.Cryptography.SHA1.Create().ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
                return BitConverter.ToString(h).Replace("-", "").ToLowerInvariant();
            }
        }
        /// <summary>
        /// This gives the operating system's platform name, not a device model as Unity does.
        /// </summary>
        public static string deviceModel { get { return Environment.OSVersion.Platform.ToString(); } }
        public static string deviceName { get { return Environment.MachineName; } }
        public static string operatingSystem { get { return Environment.OSVersion.ToString(); } }
        public static int processorCount { get { return Environment.ProcessorCount; } }
        // MHz and MB, read from /proc where there is one, else 0.
        public static int processorFrequency { get { return (int)ProcValue("/proc/cpuinfo", "cpu MHz", ':'); } }
        public static int systemMemorySize { get { return (int)(ProcValue("/proc/meminfo", "MemTotal", ':') / 1024); } }
        static double ProcValue(string file, string key, char sep)
        {
            if (!File.Exists(file)) return 0;
            foreach (string line in File.ReadAllLines(file))
            {
                int i = line.IndexOf(sep);
                if (i > 0 && line.Substring(0, i).Trim() == key)
                    return double.Parse(line.Substring(i + 1).Trim().Split(' ')[0], System.Globalization.CultureInfo.InvariantCulture);
            }
            return 0;
        }
        public static GraphicsDeviceType graphicsDeviceType { get { return GraphicsDeviceType.Null; } }
    }

    public class MissingReferenceException : Exception
    {
        public MissingReferenceException(string message) : base(message) { }
    }

    public static class Screen
    {
        public static int width { get; private set; }
        public static int height { get; private set; }
        public static int sleepTimeout { get; set; }
        /// <summary>
        /// The screen starts at 1280x720, and SetResolution changes the numbers at once; in Unity
        /// the size is the actual window's, and a new resolution takes effect at the end of the
        /// frame.
        /// </summary>
        static Screen() { width = 1280; height = 720; }
        public static void SetResolution(int w, int h, bool fullscreen) { width = w; height = h; }
    }

    // Kept in DataFolder/playerprefs.txt, one "kind<TAB>key<TAB>value" line each, written on every change.
    public static class PlayerPrefs
    {
        static Dictionary<string, KeyValuePair<char, string>> s_values;

        static string FilePath { get { return Path.Combine(StandInHost.DataFolder, "playerprefs.txt"); } }
        static Dictionary<string, KeyValuePair<char, string>> Values
        {
            get
            {
                if (s_values != null) return s_values;
                s_values = new Dictionary<string, KeyValuePair<char, string>>();
                if (File.Exists(FilePath))
                    foreach (string line in File.ReadAllLines(FilePath, Encoding.UTF8))
                    {
                        string[] p = line.Split('\t');
                        if (p.Length == 3 && p[0].Length == 1) s_values[Unescape(p[1])] = new KeyValuePair<char, string>(p[0][0], Unescape(p[2]));
                    }
                return s_values;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            StringBuilder b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        /// <summary>
        /// Each set rewrites the whole file at once, whereas Unity keeps changes in memory until
        /// Save or quitting.
        /// </summary>
        static void Set(string key, char kind, string value) { Values[key] = new KeyValuePair<char, string>(kind, value); Save(); }
        static string Get(string key, char kind)
        {
            KeyValuePair<char, string> v;
            return Values.TryGetValue(key, out v) && v.Key == kind ? v.Value : null;
        }

        public static void SetInt(string key, int value) { Set(key, 'i', value.ToString()); }
        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { string v = Get(key, 'i'); return v == null ? defaultValue : int.Parse(v); }
        public static void SetString(string key, string value) { Set(key, 's', value ?? ""); }
        public static string GetString(string key, string defaultValue) { return Get(key, 's') ?? defaultValue; }
        public static bool HasKey(string key) { return Values.ContainsKey(key); }
        public static void DeleteKey(string key) { if (Values.Remove(key)) Save(); }
        public static void Save()
        {
            List<string> lines = new List<string>();
            foreach (KeyValuePair<string, KeyValuePair<char, string>> e in Values)
                lines.Add(e.Value.Key + "\t" + Escape(e.Key) + "\t" + Escape(e.Value.Value));
            Directory.CreateDirectory(StandInHost.DataFolder);
            File.WriteAllLines(FilePath, lines.ToArray(), Encoding.UTF8);
        }
    }

    public class TextAsset : Object
    {
        readonly byte[] m_bytes;
        internal TextAsset(byte[] bytes) { m_bytes = bytes; }
        public byte[] bytes { get { return m_bytes; } }
        public string text { get { return WWW.Decode(m_bytes); } }
        public override string ToString() { return text; }
    }

    public sealed class ResourceRequest : AsyncOperation
    {
        internal ResourceRequest(Object asset) : base(true) { this.asset = asset; }
        public Object asset { get; private set; }
    }

    // Reads files under DataFolder/Resources: the path names a file without its extension; a .prefab file
    // (Prefab.cs gives its form) comes back as a GameObject, loaded once; other text and bytes as a TextAsset, or,
    // asked as another type (a texture, a sound: the art is not here), as a blank object of that type.
    // No other kind of asset is here to load. As in the engine, the case of a folder's name does not matter.
    public static class Resources
    {
        static readonly Dictionary<string, GameObject> s_prefabs = new Dictionary<string, GameObject>();

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return Load(path, typeof(T)) as T; }
        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string full = Path.Combine(Path.Combine(StandInHost.DataFolder, "Resources"), path);
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) dir = Folder(dir);
            if (dir == null) return null;
            foreach (string f in Directory.GetFiles(dir, file + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == file)
                {
                    if (f.EndsWith(".prefab", StringComparison.Ordinal))
                    {
                        if (!systemTypeInstance.IsAssignableFrom(typeof(GameObject))) continue;
                        GameObject prefab;
                        if (!s_prefabs.TryGetValue(f, out prefab) || prefab == null)
                        {
                            s_prefabs[f] = prefab = PrefabText.Read(file, File.ReadAllLines(f, Encoding.UTF8));
                            Debug.Log("Resources: view " + path + " read, " + prefab.GetComponentsInChildren<Component>(true).Length + " components");
                        }
                        return prefab;
                    }
                    Object asset = systemTypeInstance.IsAssignableFrom(typeof(TextAsset)) ? new TextAsset(File.ReadAllBytes(f)) : AssetBundle.Blank(systemTypeInstance);
                    if (asset == null) continue;
                    asset.name = file;
                    return asset;
                }
            return null;
        }
        // The folder named in another case, or null.
        static string Folder(string dir)
        {
            string parent = Path.GetDirectoryName(dir);
            if (parent == null) return null;
            if (!Directory.Exists(parent)) parent = Folder(parent);
            if (parent == null) return null;
            return Array.Find(Directory.GetDirectories(parent), d => string.Equals(Path.GetFileName(d), Path.GetFileName(dir), StringComparison.OrdinalIgnoreCase));
        }
        /// <summary>
        /// This loads synchronously before the request is returned, while Unity's LoadAsync loads
        /// in the background over later frames.
        /// </summary>
        public static ResourceRequest LoadAsync(string path) { return new ResourceRequest(Load(path)); }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object { return new ResourceRequest(Load(path, typeof(T))); }
        /// <summary>
        /// This does nothing here, while Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object assetToUnload) { }
        /// <summary>
        /// This only runs a full .NET garbage collection before returning, while Unity's version
        /// unloads unreferenced assets asynchronously.
        /// </summary>
        public static AsyncOperation UnloadUnusedAssets() { GC.Collect(); return new AsyncOperation(true); }
        public static Object[] FindObjectsOfTypeAll(Type type) { return StandInHost.FindAll(type, true); }
        public static T[] FindObjectsOfTypeAll<T>() where T : Object { return (T[])StandInHost.FindAll(typeof(T), true); }
    }

    // Fetches a URL (http or https) on a worker thread, a local file at once; a coroutine yielding it waits until
    // it is done.
    public sealed class WWW : IDisposable
    {
        volatile bool m_done;
        byte[] m_bytes;
        string m_error;
        readonly WebClient m_client = new WebClient();
        float m_progress;

        public WWW(string url)
        {
            this.url = url;
            m_client.DownloadProgressChanged += (s, e) => m_progress = e.ProgressPercentage / 100f;
            m_client.DownloadDataCompleted += (s, e) =>
            {
                if (e.Cancelled) m_error = "Aborted";
                else if (e.Error != null) m_error = e.Error.Message;
                else m_bytes = e.Result;
                m_done = true;
            };
            try
            {
                Uri uri = new Uri(url.Contains("://") ? url : Path.GetFullPath(url));
                // A local file is read at once, as the engine does; the web goes through the worker.
                if (uri.IsFile) { m_bytes = File.ReadAllBytes(uri.LocalPath); m_done = true; }
                else m_client.DownloadDataAsync(uri);
            }
            catch (Exception e) { m_error = e.Message; m_done = true; }
        }
        public string url { get; private set; }
        public bool isDone { get { return m_done; } }
        public float progress { get { return m_done ? 1f : m_progress; } }
        public string error { get { return m_done ? m_error : null; } }
        public byte[] bytes { get { return m_done && m_bytes != null ? m_bytes : new byte[0]; } }
        public string text { get { return Decode(bytes); } }
        public void Dispose() { if (!m_done) m_client.CancelAsync(); m_client.Dispose(); }

        internal static string Decode(byte[] b)
        {
            int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
            return Encoding.UTF8.GetString(b, skip, b.Length - skip);
        }
    }

    public enum LogType { Error = 0, Assert = 1, Warning = 2, Log = 3, Exception = 4 }

    public sealed class Logger
    {
        public bool logEnabled { get; set; }
        internal Logger() { logEnabled = true; }
    }

    public static class Debug
    {
        static readonly Logger s_logger = new Logger();
        public static Logger logger { get { return s_logger; } }

        static void Write(LogType type, object message)
        {
            if (!s_logger.logEnabled) return;
            string text = message == null ? "Null" : message.ToString();
            // Messages go to standard output and standard error, not to Unity's Console and player
            // log.
            if (type == LogType.Log) Console.WriteLine(text);
            else Console.Error.WriteLine(type + ": " + text);
        }
        public static void Log(object message) { Write(LogType.Log, message); }
        public static void LogWarning(object message) { Write(LogType.Warning, message); }
        public static void LogError(object message) { Write(LogType.Error, message); }
        /// <summary>
        /// The context is ignored here, while in Unity it ties the message to that object in the
        /// Console.
        /// </summary>
        public static void LogError(object message, Object context) { Write(LogType.Error, message); }
        public static void LogException(Exception exception) { Write(LogType.Exception, exception); }
        public static void LogFormat(string format, params object[] args) { Write(LogType.Log, string.Format(format, args)); }
        public static void LogWarningFormat(string format, params object[] args) { Write(LogType.Warning, string.Format(format, args)); }
        /// <summary>
        /// This draws nothing, while Unity's draws the line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 start, Vector3 end) { }
    }
}
