/*
 * Stores bools as the ints 0 and 1, and stores strings and ints as base64 of their UTF-8 bytes.
 * The encrypted readers return the default only when the key is absent.
 */
using System;
using System.Text;
using UnityEngine;

/// <summary>
/// PlayerPrefs helpers: bools as 0/1, and "encrypted" values kept as base64 text, so they are not plain to read.
/// </summary>
public static class PlayerPrefsUtility {
    public static bool GetBool(string key, bool defaultValue = false) {
        // Any stored int other than 0 reads as true.
        return PlayerPrefs.GetInt(key, defaultValue ? 1 : 0) != 0;
    }

    public static void SetBool(string key, bool value) {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static int GetEncryptedInt(string key, int defaultValue = 0) {
        string s = GetEncryptedString(key, null);
        // A stored "42" reads as 42; a stored string that is not an integer makes int.Parse throw.
        return s == null ? defaultValue : int.Parse(s);
    }

    public static void SetEncryptedInt(string key, int value) {
        SetEncryptedString(key, value.ToString());
    }

    public static string GetEncryptedString(string key, string defaultValue) {
        if (!PlayerPrefs.HasKey(key))
            return defaultValue;
        // A stored value that is not valid base64 makes FromBase64String throw.
        return Encoding.UTF8.GetString(Convert.FromBase64String(PlayerPrefs.GetString(key)));
    }

    public static void SetEncryptedString(string key, string value) {
        PlayerPrefs.SetString(key, Convert.ToBase64String(Encoding.UTF8.GetBytes(value)));
    }
}
