// Stand-in for the Anti-Cheat Toolkit (CodeStage.AntiCheat.ObscuredTypes): ObscuredPrefs keeps
// the saved values in memory, each stored obscured with CryptoKey; the obscured types hold only the
// key that SetNewCryptoKey sets.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace CodeStage.AntiCheat.ObscuredTypes {

    public static class ObscuredPrefs {
        public static string CryptoKey = "";

        static readonly Dictionary<string, string> prefs = new Dictionary<string, string>();

        public static void SetInt(string key, int value) {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static int GetInt(string key) {
            string value = Get(key);
            return value == null ? 0 : int.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetString(string key, string value) {
            Set(key, value);
        }

        public static string GetString(string key) {
            return Get(key) ?? "";
        }

        public static void SetFloat(string key, float value) {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key) {
            string value = Get(key);
            return value == null ? 0f : float.Parse(value, CultureInfo.InvariantCulture);
        }

        public static void SetBool(string key, bool value) {
            Set(key, value ? "1" : "0");
        }

        public static bool GetBool(string key) {
            return Get(key) == "1";
        }

        /// <summary>
        /// Empties only this in-memory dictionary, whereas the library's DeleteAll removes all
        /// stored PlayerPrefs.
        /// </summary>
        public static void DeleteAll() {
            prefs.Clear();
        }

        static void Set(string key, string value) {
            prefs[key] = Convert.ToBase64String(Obscure(Encoding.UTF8.GetBytes(value)));
        }

        static string Get(string key) {
            string stored;
            if (!prefs.TryGetValue(key, out stored)) {
                return null;
            }
            return Encoding.UTF8.GetString(Obscure(Convert.FromBase64String(stored)));
        }

        static byte[] Obscure(byte[] data) {
            byte[] key = Encoding.UTF8.GetBytes(CryptoKey);
            for (int i = 0; key.Length > 0 && i < data.Length; i++) {
                data[i] ^= key[i % key.Length];
            }
            return data;
        }
    }

    public struct ObscuredInt {
        static int cryptoKey;

        public static void SetNewCryptoKey(int newKey) {
            cryptoKey = newKey;
        }
    }

    public struct ObscuredString {
        static string cryptoKey;

        public static void SetNewCryptoKey(string newKey) {
            cryptoKey = newKey;
        }
    }

    public struct ObscuredFloat {
        static int cryptoKey;

        public static void SetNewCryptoKey(int newKey) {
            cryptoKey = newKey;
        }
    }

    public struct ObscuredBool {
        static byte cryptoKey;

        public static void SetNewCryptoKey(byte newKey) {
            cryptoKey = newKey;
        }
    }
}
