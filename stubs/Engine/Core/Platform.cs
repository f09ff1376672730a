// Stands in for Unity's engine core: Application, PlayerPrefs (a JSON file in persistentDataPath),
// SystemInfo and JsonUtility (Unity's serialization rules, JSON work by Newtonsoft.Json).
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public enum RuntimePlatform { WindowsPlayer = 2, LinuxPlayer = 13, Android = 11 }

    public class Application
    {
        public static string version => "1.0";
        public static RuntimePlatform platform => RuntimePlatform.LinuxPlayer;
        public static bool isPlaying => true;
        public static int targetFrameRate { get; set; } = -1;
        public static string persistentDataPath
        {
            get
            {
                var dir = Environment.GetEnvironmentVariable("GAME_DATA_DIR");
                if (string.IsNullOrEmpty(dir)) dir = Path.Combine(AppContext.BaseDirectory, "save");
                Directory.CreateDirectory(dir);
                return dir;
            }
        }
        public static void Quit() => StandIn.Quit();
    }

    public class PlayerPrefs
    {
        static Dictionary<string, JValue> prefs;
        static string File_ => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JValue> Prefs => prefs ??= File.Exists(File_) ? JsonConvert.DeserializeObject<Dictionary<string, JValue>>(File.ReadAllText(File_)) : new Dictionary<string, JValue>();
        internal static void Clear() => prefs = null;
        static void Set(string key, JValue v) { Prefs[key] = v; Save(); }
        static T Get<T>(string key, T def, JTokenType type) => Prefs.TryGetValue(key, out var v) && v.Type == type ? v.ToObject<T>() : def;

        public static void SetInt(string key, int value) => Set(key, new JValue(value));
        public static void SetFloat(string key, float value) => Set(key, new JValue(value));
        public static void SetString(string key, string value) => Set(key, new JValue(value));
        public static int GetInt(string key, int defaultValue = 0) => Get(key, defaultValue, JTokenType.Integer);
        public static float GetFloat(string key, float defaultValue = 0) => Get(key, defaultValue, JTokenType.Float);
        public static string GetString(string key, string defaultValue = "") => Get(key, defaultValue, JTokenType.String);
        public static bool HasKey(string key) => Prefs.ContainsKey(key);
        public static void DeleteKey(string key) { if (Prefs.Remove(key)) Save(); }
        public static void DeleteAll() { Prefs.Clear(); Save(); }
        public static void Save() { if (prefs != null) File.WriteAllText(File_, JsonConvert.SerializeObject(prefs, Formatting.Indented)); }
    }

    public sealed class SystemInfo
    {
        public static string deviceModel => "StandIn";
        public static string operatingSystem => Environment.OSVersion.ToString();
        public static string deviceUniqueIdentifier
        {
            get
            {
                const string key = "StandIn.deviceUniqueIdentifier";
                if (!PlayerPrefs.HasKey(key)) PlayerPrefs.SetString(key, Guid.NewGuid().ToString("N"));
                return PlayerPrefs.GetString(key);
            }
        }
    }

    public static class JsonUtility
    {
        // Unity's rules: public or [SerializeField] fields of serializable types, no properties, no dictionaries.
        class Resolver : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t)
            {
                var l = new List<MemberInfo>();
                for (var b = t; b != null && b != typeof(object); b = b.BaseType)
                    foreach (var f in b.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)) && Serial.SerializableType(f.FieldType)
                            && !(typeof(Object).IsAssignableFrom(f.FieldType)))
                            l.Add(f);
                return l;
            }
            protected override JsonProperty CreateProperty(MemberInfo m, MemberSerialization ms)
            {
                var p = base.CreateProperty(m, ms);
                p.Readable = p.Writable = true;
                return p;
            }
        }
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new Resolver(), ObjectCreationHandling = ObjectCreationHandling.Replace,
            Culture = System.Globalization.CultureInfo.InvariantCulture
        };

        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) => obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => (T)FromJson(json, typeof(T));
        public static object FromJson(string json, Type type) => string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject(json, type, settings);
        public static void FromJsonOverwrite(string json, object objectToOverwrite) => JsonConvert.PopulateObject(json, objectToOverwrite, settings);
    }
}
