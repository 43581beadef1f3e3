// Replacement of the third-party SecurePlayerPrefs plug-in: typed values kept through PlayerPrefs.
using System.Globalization;
using UnityEngine;

namespace SecPlayerPrefs
{
    public static class SecurePlayerPrefs
    {
        public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
        public static void DeleteKey(string key) => PlayerPrefs.DeleteKey(key);
        public static string GetString(string key) => PlayerPrefs.GetString(key);
        public static void SetString(string key, string value) => PlayerPrefs.SetString(key, value);
        public static int GetInt(string key) => int.TryParse(PlayerPrefs.GetString(key), out var v) ? v : 0;
        public static void SetInt(string key, int value) => PlayerPrefs.SetString(key, value.ToString());
        public static float GetFloat(string key) => float.TryParse(PlayerPrefs.GetString(key), NumberStyles.Float, CultureInfo.InvariantCulture, out var v) ? v : 0f;
        public static void SetFloat(string key, float value) => PlayerPrefs.SetString(key, value.ToString(CultureInfo.InvariantCulture));
        public static void SetBool(string key, bool value) => PlayerPrefs.SetString(key, value.ToString());
    }
}
