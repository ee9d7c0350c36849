// Stands in for the engine's services and asset types (UnityEngine: Time, Input, Screen,
// SystemInfo, Application, PlayerPrefs, Debug, Resources, WWW, textures, audio, animation,
// canvas, camera; UnityEngine.SceneManagement; UnityEngine.Networking). Headless and plain.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// Returns the frame clock the host sets, unlike Unity, where this is real time since
        /// startup and advances within a frame.
        /// </summary>
        public static float realtimeSinceStartup => time;
        internal static int frameCount { get; set; }
    }

    public enum KeyCode { None = 0, Return = 13, Escape = 27, Space = 32, A = 97, B, C, D, O = 111, P, Q, U = 117 }

    public static class Input
    {
        static readonly HashSet<KeyCode> next = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
        /// <summary>Host/test: the key reads as pressed (down) during the next frame and released (up) in the one after.</summary>
        public static void SetKeyDown(KeyCode key) => next.Add(key);
        internal static void BeginFrame() { down.UnionWith(next); next.Clear(); }
        internal static void EndFrame() { up.Clear(); up.UnionWith(down); down.Clear(); }
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Same as GetKeyDown in this stub, so it is true only in the frame the key goes down,
        /// unlike Unity, where it stays true while the key is held.
        /// </summary>
        public static bool GetKey(KeyCode key) => down.Contains(key);
        public static bool GetKeyUp(KeyCode key) => up.Contains(key);
        public static bool multiTouchEnabled { get; set; } = true;
        /// <summary>
        /// Always zero in this stub, unlike Unity, which reports the pointer's position in pixels.
        /// </summary>
        public static Vector3 mousePosition => Vector3.zero;
    }

    public static class Screen
    {
        public static int width => 1280;
        public static int height => 720;
        public static float dpi => 160;
        public static int sleepTimeout { get; set; }
    }
    public static class SleepTimeout { public const int NeverSleep = -1; }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier { get; set; } = "desktop-" + Environment.MachineName.ToLowerInvariant();
        public static string deviceModel => "Desktop";
        public static string operatingSystem => Environment.OSVersion.ToString();
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsEditor = 7, IPhonePlayer = 8, Android = 11 }
    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public delegate void AdvertisingIdentifierCallback(string advertisingId, bool trackingEnabled, string errorMsg);
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.WindowsEditor;
        public static string identifier { get; set; } = "com.example.cardgames";
        public static string version { get; set; } = "1.0";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static bool runInBackground { get; set; }
        public static string persistentDataPath
        {
            get { var p = Path.Combine(Path.GetTempPath(), "cardgames-data"); Directory.CreateDirectory(p); return p; }
        }
        /// <summary>
        /// Only prints here; Unity opens the address with the system's handler.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("[engine] OpenURL " + url);
        /// <summary>
        /// Only prints here and the program keeps running, unlike Unity's Quit, which ends the
        /// player.
        /// </summary>
        public static void Quit() => Console.WriteLine("[engine] Application.Quit");
        /// <summary>No advertising id on a desktop: false, and the callback is not called.</summary>
        public static bool RequestAdvertisingIdentifierAsync(AdvertisingIdentifierCallback callback) => false;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values live in memory only and are lost when the process ends, and Save does nothing,
        /// unlike Unity, which writes them to disk.
        /// </summary>
        static readonly Dictionary<string, object> store = new Dictionary<string, object>();
        static T Get<T>(string key, T def) => store.TryGetValue(key, out var v) && v is T t ? t : def;
        public static void SetInt(string key, int value) => store[key] = value;
        public static void SetFloat(string key, float value) => store[key] = value;
        public static void SetString(string key, string value) => store[key] = value;
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue);
        public static bool HasKey(string key) => store.ContainsKey(key);
        public static void DeleteKey(string key) => store.Remove(key);
        internal static void DeleteAll() => store.Clear();
        public static void Save() { }
    }

    public interface ILogger { bool logEnabled { get; set; } }
    public static class Debug
    {
        class Logger : ILogger { public bool logEnabled { get; set; } = true; }
        /// <summary>Host switch: true silences Debug output.</summary>
        public static bool quiet;
        public static ILogger unityLogger { get; } = new Logger();
        public static void Log(object message) { if (!quiet && unityLogger.logEnabled) Console.WriteLine(message); }
        public static void LogError(object message) { if (!quiet && unityLogger.logEnabled) Console.Error.WriteLine(message); }
    }

    public static class Resources
    {
        internal static readonly Dictionary<string, GameObject> cache = new Dictionary<string, GameObject>();
        /// <summary>A blank prefab named after the path's last part (kept out of the scene), the same one per path.</summary>
        public static Object Load(string path)
        {
            if (!cache.TryGetValue(path, out var g) || g.destroyed)
                cache[path] = g = new GameObject(path.Substring(path.LastIndexOf('/') + 1), false) { asset = true, blank = true };
            return g;
        }
        public static ResourceRequest LoadAsync<T>(string path) where T : Object
        {
            var t = typeof(T); Object a;
            if (t == typeof(GameObject) || t == typeof(Object)) a = Load(path);
            else if (typeof(Component).IsAssignableFrom(t)) a = ((GameObject)Load(path)).GetComponent(t);
            else { a = (Object)Activator.CreateInstance(t, true); a.name = path.Substring(path.LastIndexOf('/') + 1); }
            return new ResourceRequest { asset = a, isDone = true };
        }
    }

    public enum TextureFormat { RGBA32 = 4, PVRTC_RGB2 = 30 }
    public class Texture : Object { public virtual int width { get; set; } = 4; public virtual int height { get; set; } = 4; }
    public class Texture2D : Texture
    {
        byte[] data = new byte[0];
        public Texture2D() { }
        public Texture2D(int width, int height, TextureFormat format, bool mipChain) { this.width = width; this.height = height; }
        /// <summary>Keeps the bytes; the size comes from a PNG header when there is one.</summary>
        public bool LoadImage(byte[] bytes)
        {
            if (bytes is null || bytes.Length == 0) return false;
            data = bytes;
            if (bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G')
            { width = bytes[16] << 24 | bytes[17] << 16 | bytes[18] << 8 | bytes[19]; height = bytes[20] << 24 | bytes[21] << 16 | bytes[22] << 8 | bytes[23]; }
            return true;
        }
        /// <summary>
        /// Returns the bytes given to LoadImage unchanged, unlike Unity, which encodes the
        /// texture's pixels.
        /// </summary>
        public byte[] EncodeToPNG() => data;
    }
    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        /// <summary>
        /// Ignores pivot, and the overload below also ignores pixelsPerUnit, unlike Unity, which
        /// uses both.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect };
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => Create(texture, rect, pivot);
    }
    public class AudioClip : Object { }
    public class AssetBundle : Object { }
    public class AssetBundleManifest : Object { }
    public class RuntimeAnimatorController : Object { }
    public struct AnimatorStateInfo { }
    public class ParticleSystem : Component { }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool loop { get; set; }
        public void Play() { }
        public void Stop() { }
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Animator : Behaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        /// <summary>
        /// Uses string.GetHashCode, which on .NET can differ between processes, unlike Unity's
        /// fixed hash.
        /// </summary>
        public static int StringToHash(string name) => name.GetHashCode();
        public void SetTrigger(string name) { }
        public void SetTrigger(int id) { }
        public void SetBool(string name, bool value) { }
        public void Play(string stateName) { }
        public void Play(string stateName, int layer, float normalizedTime) { }
        public void Rebind() { }
    }

    public enum RenderMode { ScreenSpaceOverlay, ScreenSpaceCamera, WorldSpace }
    public class Canvas : Behaviour
    {
        public RenderMode renderMode { get; set; }
        public int sortingOrder { get; set; }
        public Camera worldCamera { get; set; }
    }
    public class CanvasGroup : Behaviour
    {
        public float alpha { get; set; } = 1;
        public bool blocksRaycasts { get; set; } = true;
    }
    public class Camera : Behaviour
    {
        static Camera main_;
        /// <summary>One camera, kept out of the scene.</summary>
        public static Camera main => main_ ??= new GameObject("Main Camera", false) { asset = true }.AddComponent<Camera>();
        /// <summary>
        /// Returns the position unchanged, unlike Unity, which projects screen pixels into world
        /// space through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 position) => position;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
    public enum TouchScreenKeyboardType { Default = 0, PhonePad = 5 }
    public class TouchScreenKeyboard
    {
        public bool active { get; set; }
        public bool done { get; set; }
        public static TouchScreenKeyboard Open(string text, TouchScreenKeyboardType type) => new TouchScreenKeyboard();
    }
    public static class Handheld { public static void Vibrate() { } }

    /// <summary>A real HTTP GET in the background; error is set when it fails.</summary>
    public class WWW : IDisposable
    {
        internal static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        volatile bool done;
        public string url { get; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; } = new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public bool isDone => done;
        public float progress => done ? 1 : 0;
        public Texture2D texture { get { var t = new Texture2D(); t.LoadImage(bytes); return t; } }
        public WWW(string url)
        {
            this.url = url;
            Task.Run(async () =>
            {
                try
                {
                    var r = await http.GetAsync(url);
                    bytes = await r.Content.ReadAsByteArrayAsync();
                    if (!r.IsSuccessStatusCode) error = $"{(int)r.StatusCode} {r.ReasonPhrase}";
                }
                catch (Exception e) { error = e.Message; }
                done = true;
            });
        }
        public static string EscapeURL(string s) => Uri.EscapeDataString(s);
        public void Dispose() { }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Next frame: destroys what isn't kept across loads and runs the host's builder for the index.</summary>
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex) => Engine.QueueScene(sceneBuildIndex);
        public static Scene GetActiveScene() => new Scene { buildIndex = Engine.ActiveScene };
    }
    public struct Scene { public int buildIndex { get; internal set; } }
}

namespace UnityEngine.Networking
{
    public class UnityWebRequestAsyncOperation : AsyncOperation { }
    public class UnityWebRequest : IDisposable
    {
        WWW www; readonly string url;
        internal UnityWebRequest(string url) { this.url = url; }
        public string error => www?.error;
        public bool isNetworkError => www is not null && www.isDone && www.error is not null && www.bytes.Length == 0;
        public bool isHttpError => www is not null && www.isDone && www.error is not null && www.bytes.Length > 0;
        internal byte[] data => www?.bytes;
        public void Dispose() { }
        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            www = new WWW(url);
            var op = new UnityWebRequestAsyncOperation();
            Task.Run(async () => { while (!www.isDone) await Task.Delay(10); op.isDone = true; });
            return op;
        }
    }
    public static class UnityWebRequestTexture
    {
        public static UnityWebRequest GetTexture(string uri) => new UnityWebRequest(uri);
    }
    public static class DownloadHandlerTexture
    {
        public static Texture2D GetContent(UnityWebRequest www) { var t = new Texture2D(); t.LoadImage(www.data); return t; }
    }
}

namespace UnityEngine.SocialPlatforms
{
    // Only imported (AndroidNativeCall.cs); nothing in it is called.
    public interface ISocialPlatform { }
}
