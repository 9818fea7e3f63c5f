/*
 * Holds string key-value pairs in a lazily created singleton. They are loaded once from a single
 * AES-encrypted PlayerPrefs entry and written back as a whole only by Save.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

public class PlayerStorage
{
    private const String StorageName = "game_storage_data";
    private const String CryptPass = "STORAGE_CRYPT_PASSWORD_PLACEHOLDER";

    static PlayerStorage _instance;

    private readonly Dictionary<String, String> _valuesMap = new Dictionary<string, String>();



    public PlayerStorage()
    {
        if (PlayerPrefs.HasKey(StorageName))
        {
            var allData = AES.Decrypt(PlayerPrefs.GetString(StorageName), CryptPass);
            // Data is stored as "key=value;" segments; the trailing semicolon leaves an empty last
            // segment, which the length check skips.
            var pairs = allData.Split(';');

            foreach (var p in pairs)
            {
                if (p.Length > 0)
                {
                    var itemData = p.Split('=');
                    // Dictionary.Add throws if the same key appears twice.
                    _valuesMap.Add(itemData[0], itemData[1]);
                }
            }
        }
    }

    public static PlayerStorage Instance
    {
        get { return _instance ?? (_instance = new PlayerStorage()); }
    }

    public void Save()
    {
        var res = String.Empty;
        foreach (var key in _valuesMap.Keys)
        {
            // For example, keys a=1 and b=2 produce "a=1;b=2;" before encryption.
            res += key + "=" + _valuesMap[key] + ";";
        }

        PlayerPrefs.SetString(StorageName, AES.Encrypt(res, CryptPass));
        PlayerPrefs.Save();
    }


    #region Access methods

    public Boolean HasKey(String key)
    {
        return _valuesMap.ContainsKey(key);
    }

    public String GetString(String key, String defaultValue = "")
    {
        if (_valuesMap.ContainsKey(key))
            return _valuesMap[key];

        return defaultValue;
    }

    public void SetString(String key, String value)
    {
        // Changes stay in memory until Save is called.
        _valuesMap[key] = value;
    }

    public Int32 GetInt(String key, Int32 defaultValue)
    {
        var valStr = GetString(key, defaultValue.ToString());
        // Integers are kept as decimal text, so a default of 5 becomes "5" and parses back to 5;
        // Convert.ToInt32 throws on non-numeric text.
        return Convert.ToInt32(valStr);
    }

    public void SetInt(String key, Int32 value)
    {
        SetString(key, value.ToString());
    }
    #endregion
}
