// Stand-in for CodeStage Anti-Cheat Toolkit's ObscuredPrefs: plain values stored through UnityEngine.PlayerPrefs; not the toolkit's code.
using System.Globalization;
using UnityEngine;

namespace CodeStage.AntiCheat.ObscuredTypes
{
    public static class ObscuredPrefs
    {
        /// <summary>
        /// Keys and values go to PlayerPrefs unchanged, so PlayerPrefs.GetInt on the same key reads
        /// the same number. The toolkit encrypts both keys and values, so its entries cannot be
        /// read that way.
        /// </summary>
        public static int GetInt(string key, int def = 0) => PlayerPrefs.GetInt(key, def);
        public static void SetInt(string key, int v) => PlayerPrefs.SetInt(key, v);
        public static float GetFloat(string key, float def = 0f) => PlayerPrefs.GetFloat(key, def);
        public static void SetFloat(string key, float v) => PlayerPrefs.SetFloat(key, v);
        public static string GetString(string key, string def = "") => PlayerPrefs.GetString(key, def);
        public static void SetString(string key, string v) => PlayerPrefs.SetString(key, v);
        public static bool GetBool(string key, bool def = false) => PlayerPrefs.GetInt(key, def ? 1 : 0) != 0;
        public static void SetBool(string key, bool v) => PlayerPrefs.SetInt(key, v ? 1 : 0);
        public static long GetLong(string key, long def = 0) =>
            long.TryParse(PlayerPrefs.GetString(key, ""), NumberStyles.Integer, CultureInfo.InvariantCulture, out long v) ? v : def;
        public static void SetLong(string key, long v) => PlayerPrefs.SetString(key, v.ToString(CultureInfo.InvariantCulture));
        public static bool HasKey(string key) => PlayerPrefs.HasKey(key);
        public static void DeleteKey(string key) => PlayerPrefs.DeleteKey(key);
        public static void DeleteAll() => PlayerPrefs.DeleteAll();
        public static void Save() => PlayerPrefs.Save();
    }
}
