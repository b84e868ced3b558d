/*
 * Saves and loads game data through the CodeStage ObscuredPrefs store. Awake sets the prefs crypto
 * key from the inspector string, and Start then gives the in-memory obscured types fresh random
 * keys each run. GetGameData picks the matching ObscuredPrefs getter from the type argument, and
 * the SaveGameData overloads choose the setter by the argument's type.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameAntiCheatManager : MonoBehaviour {

    public string prefsEncryptionKey = "Change Prefs Encryption Key!";

    private static GameAntiCheatManager Instance;

    public GameObject gameAntiCheatManager;

    private void Awake() {
        Instance = this;
        // Set in Awake so the prefs key is in place before the Start methods of scene objects load
        // any data.
        ObscuredPrefs.CryptoKey = prefsEncryptionKey;
    }

    public static GameAntiCheatManager GetInstance() {
        if (Instance == null) {
            Instance = new GameAntiCheatManager();
            return Instance;
        } else {
            return Instance;
        }
    }

    void Start()
    {
        SetNewCryptoKey();
    }

    public void SetNewCryptoKey() {
        // The int ranges exclude the upper bound, so keys run from 1 to 99999 and the bool key
        // from 1 to 254.
        int intKey = UnityEngine.Random.Range(1, 100000);
        string stringKey = UnityEngine.Random.Range(1, 100000).ToString();
        int floatKey = UnityEngine.Random.Range(1, 100000);
        byte boolKey = (byte)UnityEngine.Random.Range(1, 255);

        ObscuredInt.SetNewCryptoKey(intKey);
        ObscuredString.SetNewCryptoKey(stringKey);
        ObscuredFloat.SetNewCryptoKey(floatKey);
        ObscuredBool.SetNewCryptoKey(boolKey);
    }

    /// <summary>
    /// 获取游戏数据一般泛型
    /// </summary>
    /// <typeparam name="T">类型</typeparam>
    /// <param name="saveName">字段</param>
    /// <returns></returns>
    public static T GetGameData<T>(string saveName) {
        // Checks T against each supported type in turn; boxing through object lets the concrete
        // result be returned as T.
        if(typeof(T) == typeof(int)) {
            return (T)(object)ObscuredPrefs.GetInt(saveName);
        } else if (typeof(T) == typeof(string)) {
            return (T)(object)ObscuredPrefs.GetString(saveName);
        }else if (typeof(T) == typeof(float)) {
            return (T)(object)ObscuredPrefs.GetFloat(saveName);
        } else if (typeof(T) == typeof(bool)) {
            return (T)(object)ObscuredPrefs.GetBool(saveName);
        }

        return (T)(object)"";
    }

    public static void SaveGameData(int data, string saveName) {
        ObscuredPrefs.SetInt(saveName, data);
    }

    public static void SaveGameData(string data, string saveName) {
        ObscuredPrefs.SetString(saveName, data);
    }

    public static void SaveGameData(float data, string saveName) {
        ObscuredPrefs.SetFloat(saveName, data);
    }

    public static void SaveGameData(bool data, string saveName) {
        ObscuredPrefs.SetBool(saveName, data);
    }
}
