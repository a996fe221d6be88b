// Stand-in for Unity's runtime services: Time, Debug, Application, Screen, PlayerPrefs (kept in a file the
// player names), Resources (JSON assets beside the game, registered prefabs, blank art placeholders), Input,
// the attributes the scripts use, and the enums they name. Not Unity itself.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    public static class Time
    {
        public static float time { get; internal set; }
        public static float deltaTime => Loop.Step;
        public static int frameCount => Loop.frameCount;
    }

    public static class Debug
    {
        /// <summary>Where the lines go: the player's console, or a test's writer.</summary>
        public static TextWriter Out = Console.Out;
        public static void Log(object message) => Out.WriteLine(message);
        public static void LogWarning(object message) => Out.WriteLine("Warning: " + message);
        public static void LogError(object message) => Out.WriteLine("Error: " + message);
        public static void LogException(Exception e) => Out.WriteLine("Exception: " + e);
    }

    public enum RuntimePlatform { WindowsEditor, OSXPlayer, IPhonePlayer, Android, LinuxPlayer }
    public enum SystemLanguage
    {
        Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian,
        Faroese, Finnish, French, German, Greek, Hebrew, Hungarian, Icelandic, Indonesian, Italian, Japanese, Korean,
        Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian,
        Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, ChineseSimplified, ChineseTraditional, Unknown
    }

    public static class Application
    {
        /// <summary>
        /// This can be set here, and it starts as Android; in Unity it is read-only and reports the
        /// platform the game runs on.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
        public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
        public static bool isPlaying => true;
        /// <summary>Addresses opened, for a test to read.</summary>
        public static readonly List<string> OpenedURLs = new List<string>();
        /// <summary>
        /// Nothing is opened: the address is only stored and logged, while Unity opens it in the
        /// browser or the app that handles it.
        /// </summary>
        public static void OpenURL(string url) { OpenedURLs.Add(url); Debug.Log("[URL] opened " + url); }
        /// <summary>
        /// Quit only logs and sets a flag on Loop, while Unity closes the running player.
        /// </summary>
        public static void Quit() { Debug.Log("[Application] quit"); Loop.quitRequested = true; }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1080;
        public static int height { get; set; } = 1920;
    }

    /// <summary>PlayerPrefs kept in the JSON file at FilePath (none: in memory only), written on every change.</summary>
    public static class PlayerPrefs
    {
        static Dictionary<string, object> prefs = new Dictionary<string, object>();
        static string path;
        public static string FilePath
        {
            get => path;
            set
            {
                path = value; prefs = new Dictionary<string, object>();
                if (path == null || !File.Exists(path)) return;
                foreach (var p in JsonDocument.Parse(File.ReadAllText(path)).RootElement.EnumerateObject())
                {
                    var v = p.Value.EnumerateArray().ToArray();
                    var kind = v[0].GetString();
                    prefs[p.Name] = kind == "i" ? v[1].GetInt32() : kind == "f" ? (object)v[1].GetSingle() : v[1].GetString();
                }
            }
        }
        public static void Save()
        {
            if (path == null) return;
            var dict = prefs.ToDictionary(p => p.Key, p => new object[] { p.Value is int ? "i" : p.Value is float ? "f" : "s", p.Value });
            File.WriteAllText(path, JsonSerializer.Serialize(dict));
        }
        static void Set(string key, object v) { prefs[key] = v; Save(); }
        public static bool HasKey(string key) => prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (prefs.Remove(key)) Save(); }
        public static void DeleteAll() { prefs.Clear(); Save(); }
        public static void SetInt(string key, int value) => Set(key, value);
        public static void SetFloat(string key, float value) => Set(key, value);
        public static void SetString(string key, string value) => Set(key, value);
        public static int GetInt(string key, int defaultValue = 0) => prefs.TryGetValue(key, out var v) && v is int i ? i : defaultValue;
        public static float GetFloat(string key, float defaultValue = 0f) => prefs.TryGetValue(key, out var v) && v is float f ? f : defaultValue;
        public static string GetString(string key, string defaultValue = "") => prefs.TryGetValue(key, out var v) && v is string s ? s : defaultValue;
    }

    /// <summary>
    /// Resources.Load: an object the start code registered under the path (a prefab), else the JSON asset
    /// Resources/&lt;path&gt;.json beside the game, else, for art, a blank placeholder named after the last segment.
    /// </summary>
    public static class Resources
    {
        static readonly Dictionary<string, Object> registered = new Dictionary<string, Object>();
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        public static string Folder = Path.Combine(AppContext.BaseDirectory, "Resources");

        /// <summary>Stand-in only: the start code hands in what the missing project folder held under this path.</summary>
        public static void Register(string path, Object asset) => registered[path] = asset;
        internal static void Clear() { registered.Clear(); loaded.Clear(); }

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type type)
        {
            if (registered.TryGetValue(path, out var r))
                return type.IsInstanceOfType(r) ? r : r is GameObject g && typeof(Component).IsAssignableFrom(type) ? g.GetComponent(type) : null;
            if (loaded.TryGetValue(path, out var l) && type.IsInstanceOfType(l)) return l;
            var file = Path.Combine(Folder, path + ".json");
            Object asset = null;
            if (File.Exists(file) && typeof(ScriptableObject).IsAssignableFrom(type))
            {
                asset = (Object)Activator.CreateInstance(type, true);
                Json.Populate(asset, JsonDocument.Parse(File.ReadAllText(file)).RootElement);
            }
            else if (Json.IsArt(type)) asset = Json.Placeholder(type, path.Substring(path.LastIndexOf('/') + 1));
            if (asset == null) return null;
            asset.name = path.Substring(path.LastIndexOf('/') + 1);
            return loaded[path] = asset;
        }
        public static void UnloadAsset(Object assetToUnload)
        {
            foreach (var k in loaded.Where(p => p.Value == assetToUnload).Select(p => p.Key).ToList()) loaded.Remove(k);
        }
    }

    static class Json
    {
        internal static bool IsArt(Type t) => typeof(Texture).IsAssignableFrom(t) || t == typeof(Sprite) || t == typeof(AudioClip) || t == typeof(Material) || t.Name == "TMP_FontAsset";
        internal static Object Placeholder(Type t, string name)
        {
            var o = (Object)Activator.CreateInstance(t == typeof(Texture) ? typeof(Texture2D) : t, true);
            o.name = name;
            return o;
        }

        internal static void Populate(object target, JsonElement json)
        {
            foreach (var p in json.EnumerateObject())
            {
                var f = target.GetType().GetField(p.Name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic);
                if (f == null) throw new InvalidDataException("no field " + p.Name + " in " + target.GetType().Name);
                f.SetValue(target, Read(p.Value, f.FieldType));
            }
        }

        static object Read(JsonElement v, Type t)
        {
            if (v.ValueKind == JsonValueKind.Null) return null;
            if (t.IsEnum) return v.ValueKind == JsonValueKind.String ? Enum.Parse(t, v.GetString()) : Enum.ToObject(t, v.GetInt32());
            if (t == typeof(string)) return v.GetString();
            if (t == typeof(int)) return v.GetInt32();
            if (t == typeof(float)) return v.GetSingle();
            if (t == typeof(bool)) return v.GetBoolean();
            if (IsArt(t)) return Placeholder(t, v.GetString());
            if (t.IsArray)
            {
                var items = v.EnumerateArray().Select(x => Read(x, t.GetElementType())).ToArray();
                var arr = Array.CreateInstance(t.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(items[i], i);
                return arr;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (System.Collections.IList)Activator.CreateInstance(t);
                foreach (var x in v.EnumerateArray()) list.Add(Read(x, t.GetGenericArguments()[0]));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(t)) return Resources.Load(v.GetString(), t);
            var o = Activator.CreateInstance(t, true);
            Populate(o, v);
            return o;
        }
    }

    public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, UpArrow, DownArrow, RightArrow, LeftArrow, Mouse0 }

    /// <summary>Input as the player's commands set it for one frame.</summary>
    public static class Input
    {
        static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
        static bool held, pressed;
        public static Vector3 mousePosition { get; set; }
        /// <summary>
        /// Only button 0 is ever reported, so asking for any other button always gives false,
        /// unlike Unity, which reports the right and middle buttons too.
        /// </summary>
        public static bool GetMouseButton(int button) => button == 0 && held;
        public static bool GetMouseButtonDown(int button) => button == 0 && pressed;
        public static bool GetKeyDown(KeyCode key) => down.Contains(key);

        /// <summary>Stand-in only: the player presses or lets go of the mouse button, or presses a key, for the next frame.</summary>
        public static void Press() { held = pressed = true; }
        public static void Release() { held = false; }
        public static void PressKey(KeyCode key) => down.Add(key);
        internal static void EndFrame() { pressed = false; down.Clear(); }
        internal static void Clear() { EndFrame(); held = false; mousePosition = Vector3.zero; }
    }

    [AttributeUsage(AttributeTargets.Method)]
    public sealed class RuntimeInitializeOnLoadMethodAttribute : Attribute
    {
        public RuntimeInitializeLoadType loadType { get; }
        public RuntimeInitializeOnLoadMethodAttribute() : this(RuntimeInitializeLoadType.AfterSceneLoad) { }
        public RuntimeInitializeOnLoadMethodAttribute(RuntimeInitializeLoadType loadType) { this.loadType = loadType; }
    }
    public enum RuntimeInitializeLoadType { AfterSceneLoad, BeforeSceneLoad }

    [AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
    public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field, AllowMultiple = true)] public class PropertyAttribute : Attribute { }
    /// <summary>
    /// Header, Tooltip, Range and TextArea throw their arguments away here, while Unity keeps them
    /// in public fields such as header, tooltip, min and max.
    /// </summary>
    public sealed class HeaderAttribute : PropertyAttribute { public HeaderAttribute(string header) { } }
    public sealed class TooltipAttribute : PropertyAttribute { public TooltipAttribute(string tooltip) { } }
    public sealed class SpaceAttribute : PropertyAttribute { public SpaceAttribute() { } public SpaceAttribute(float height) { } }
    public sealed class RangeAttribute : PropertyAttribute { public RangeAttribute(float min, float max) { } }
    public sealed class TextAreaAttribute : PropertyAttribute { public TextAreaAttribute() { } public TextAreaAttribute(int a, int b) { } }
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : Attribute { public string fileName { get; set; } public string menuName { get; set; } public int order { get; set; } }
    /// <summary>
    /// The type is dropped, so nothing records which component is required, unlike Unity, which
    /// keeps the types it is given.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)] public sealed class RequireComponent : Attribute { public RequireComponent(Type t) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class DisallowMultipleComponent : Attribute { }
    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
