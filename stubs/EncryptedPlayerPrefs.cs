// Stand-in for the save helper EncryptedPlayerPrefs, written from its callers: each int is kept in
// PlayerPrefs as "value|k|check", the check a hash of the key, the value and keys[k].
using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public static class EncryptedPlayerPrefs
{
    public static string[] keys;
    static System.Random pick = new System.Random();

    static string Check(string key, string value, int k) =>
        Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(key + "|" + value + "|" + keys[k])), 0, 8);

    public static bool HasKey(string key) => PlayerPrefs.HasKey(key);

    public static void SetInt(string key, int value)
    {
        int k = pick.Next(keys.Length);
        PlayerPrefs.SetString(key, value + "|" + k + "|" + Check(key, value.ToString(), k));
    }

    /// <summary>0 when the stored check does not match.</summary>
    public static int GetInt(string key)
    {
        string[] p = PlayerPrefs.GetString(key).Split('|');
        return p.Length == 3 && int.TryParse(p[0], out int v) && int.TryParse(p[1], out int k) && k >= 0 && k < keys.Length
            && p[2] == Check(key, p[0], k) ? v : 0;
    }
}
