// Stand-in for the Unity engine's runtime services (UnityEngine): time, input, logging, saved
// preferences, application, rendering, audio, GUI, physics components, waits and web requests.
// Not Unity: plain C# with only the members the game's scripts call; output goes to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
        public static float timeScale = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine("[log] " + message); }
        public static void LogError(object message) { Console.WriteLine("[error] " + message); }
    }

    public enum KeyCode { None, Delete, Z }

    public static class Input
    {
        /// <summary>True during the frame the key was pressed in.</summary>
        public static bool GetKeyDown(KeyCode key) { return Engine.keys.Contains(key); }
    }

    /// <summary>Saved in a file under Application.persistentDataPath, written on every change.</summary>
    public static class PlayerPrefs
    {
        class Store { public Dictionary<string, int> Ints { get; set; } = new(); public Dictionary<string, string> Strings { get; set; } = new(); }
        static Store store;
        static string loadedFrom;

        static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

        static Store Data
        {
            get
            {
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    store = File.Exists(FilePath) ? JsonSerializer.Deserialize<Store>(File.ReadAllText(FilePath)) : new Store();
                }
                return store;
            }
        }

        static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            File.WriteAllText(FilePath, JsonSerializer.Serialize(store));
        }

        public static int GetInt(string key, int defaultValue = 0) { return Data.Ints.TryGetValue(key, out int v) ? v : defaultValue; }
        public static string GetString(string key, string defaultValue = "") { return Data.Strings.TryGetValue(key, out string v) ? v : defaultValue; }
        public static bool HasKey(string key) { return Data.Ints.ContainsKey(key) || Data.Strings.ContainsKey(key); }
        public static void SetInt(string key, int value) { Data.Strings.Remove(key); store.Ints[key] = value; Save(); }
        public static void SetString(string key, string value) { Data.Ints.Remove(key); store.Strings[key] = value; Save(); }
        public static void DeleteAll() { Data.Ints.Clear(); store.Strings.Clear(); Save(); }
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        /// <summary>Project settings, set by the start as Unity's player settings would.</summary>
        public static string identifier = "com.company.product", productName = "Product";
        public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static string streamingAssetsPath = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
        static string dataPath;
        /// <summary>Where saved data lives; a folder under the user's local data unless set.</summary>
        public static string persistentDataPath
        {
            get { return dataPath ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", identifier); }
            set { dataPath = value; }
        }

        public static void OpenURL(string url) { Console.WriteLine("[url] " + url); }
        public static void Quit() { Console.WriteLine("[app] quit"); Engine.QuitRequested = true; }
    }

    public static class SleepTimeout { public const int NeverSleep = -1, SystemSetting = -2; }
    /// <summary>
    /// Changing it has no effect here. On a device, Unity uses it to keep the screen from dimming.
    /// </summary>
    public static class Screen { public static int sleepTimeout = SleepTimeout.SystemSetting; }

    public class GUIStyle { }

    public static class GUI
    {
        /// <summary>The labels drawn in this frame's OnGUI calls.</summary>
        public static readonly List<string> labels = new List<string>();
        /// <summary>
        /// Only the text is kept here, for a host or test to read. The position and style are
        /// ignored, and nothing is drawn.
        /// </summary>
        public static void Label(Rect position, string text, GUIStyle style) { labels.Add(text); }
    }

    public class Material : Object { }
    public class Texture2D : Object { }
    public class AudioClip : Object { }

    public static class RenderSettings
    {
        public static Material skybox;
        public static Color ambientLight;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound is made here, and isPlaying stays true until Stop, even for a clip that does
        /// not loop. Unity sets isPlaying to false when the clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public static class AudioListener { public static float volume = 1; }

    public class Collider : Behaviour { }
    public class BoxCollider : Collider { }
    public class MeshRenderer : Component { public Material material; }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    /// <summary>Finishes its request before the constructor returns: http(s) over the network, file:// from disk.</summary>
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        public string text { get; } = "";
        public string error { get; }

        public WWW(string url)
        {
            try
            {
                Uri uri = new Uri(url);
                if (uri.IsFile) text = File.ReadAllText(uri.LocalPath);
                else
                {
                    HttpResponseMessage response = client.GetAsync(uri).GetAwaiter().GetResult();
                    text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
                    if (!response.IsSuccessStatusCode) error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e) { error = e.Message; }
        }
    }

    [AttributeUsage(AttributeTargets.Field)] public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
    [AttributeUsage(AttributeTargets.Field)] public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour { public string text = ""; }
    public class Image : Behaviour { }
    public class Button : Behaviour { public bool interactable = true; }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene { public string name; }

    public static class SceneManager
    {
        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.sceneToLoad = sceneName; }
        public static Scene GetActiveScene() { return new Scene { name = Engine.activeScene }; }
    }
}

// Namespaces the scripts import and use nothing from.
namespace UnityEngine.Purchasing { }
namespace UnityEngine.Analytics { }
namespace UnityEngine.Advertisements { }
namespace Firebase { }
namespace Firebase.Analytics { }
