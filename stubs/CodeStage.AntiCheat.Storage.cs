// Stand-in for the anti-cheat toolkit's CodeStage.AntiCheat.Storage namespace: ObscuredPrefs keeps
// its values in a file under Application.persistentDataPath like PlayerPrefs, without obscuring them.
// This holds only the members the project's scripts call.
using UnityEngine;

namespace CodeStage.AntiCheat.Storage
{
    public static class ObscuredPrefs
    {
        public static bool HasKey(string key) { return PrefsStore.Obscured.HasKey(key); }
        public static int GetInt(string key) { return PrefsStore.Obscured.GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return PrefsStore.Obscured.GetInt(key, defaultValue); }
        public static string GetString(string key) { return PrefsStore.Obscured.GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return PrefsStore.Obscured.GetString(key, defaultValue); }
        public static void SetInt(string key, int value) { PrefsStore.Obscured.SetInt(key, value); }
        public static void SetString(string key, string value) { PrefsStore.Obscured.SetString(key, value); }
    }
}
