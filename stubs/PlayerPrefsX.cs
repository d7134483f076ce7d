// Stand-in for the third-party Unity script PlayerPrefsX (extra PlayerPrefs types), written from its
// callers: values are kept through UnityEngine.PlayerPrefs in this file's own encoding (bool as int
// 1/0; numbers as invariant-culture round-trip text joined by '|'). A missing key reads as
// false / Vector3.zero / an empty array.
using System.Globalization;
using UnityEngine;

/// <summary>
/// Keeps each value in one PlayerPrefs entry under the given key, and the getters parse that entry
/// back as text. A Vector3 goes through the same path as an array of one.
/// </summary>
public static class PlayerPrefsX
{
    const char Sep = '|';

    public static void SetBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
    /// <summary>
    /// Any nonzero int reads as true here. The library's GetBool is true only for 1.
    /// </summary>
    public static bool GetBool(string key) { return PlayerPrefs.GetInt(key, 0) != 0; }

    public static void SetIntArray(string key, int[] values)
    {
        var parts = new string[values == null ? 0 : values.Length];
        for (int i = 0; i < parts.Length; i++) parts[i] = values[i].ToString(CultureInfo.InvariantCulture);
        PlayerPrefs.SetString(key, string.Join(Sep.ToString(), parts));
    }

    public static int[] GetIntArray(string key)
    {
        string[] parts = Split(key);
        var result = new int[parts.Length];
        for (int i = 0; i < parts.Length; i++) result[i] = int.Parse(parts[i], NumberStyles.Integer, CultureInfo.InvariantCulture);
        return result;
    }

    public static void SetVector3(string key, Vector3 value) { PlayerPrefs.SetString(key, Encode(new[] { value })); }

    public static Vector3 GetVector3(string key)
    {
        Vector3[] v = Decode(Split(key));
        return v.Length > 0 ? v[0] : Vector3.zero;
    }

    public static void SetVector3Array(string key, Vector3[] values) { PlayerPrefs.SetString(key, Encode(values ?? new Vector3[0])); }
    public static Vector3[] GetVector3Array(string key) { return Decode(Split(key)); }

    static string[] Split(string key)
    {
        if (!PlayerPrefs.HasKey(key)) return new string[0];
        string s = PlayerPrefs.GetString(key, "");
        return s.Length == 0 ? new string[0] : s.Split(Sep);
    }

    static string F(float f) { return f.ToString("R", CultureInfo.InvariantCulture); }
    static float P(string s) { return float.Parse(s, NumberStyles.Float, CultureInfo.InvariantCulture); }

    static string Encode(Vector3[] values)
    {
        var parts = new string[values.Length * 3];
        for (int i = 0; i < values.Length; i++)
        {
            parts[3 * i] = F(values[i].x);
            parts[3 * i + 1] = F(values[i].y);
            parts[3 * i + 2] = F(values[i].z);
        }
        return string.Join(Sep.ToString(), parts);
    }

    static Vector3[] Decode(string[] parts)
    {
        var result = new Vector3[parts.Length / 3];
        for (int i = 0; i < result.Length; i++)
            result[i] = new Vector3(P(parts[3 * i]), P(parts[3 * i + 1]), P(parts[3 * i + 2]));
        return result;
    }
}
