// Stand-in for PlayerPrefsX, the array preferences helper: int and string arrays kept as one
// line-separated string each through PlayerPrefs. Not the helper's own code or format.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX
{
    public static void SetIntArray(string key, int[] values) { PlayerPrefs.SetString(key, string.Join("\n", values)); }

    /// <summary>Empty when the key is missing.</summary>
    public static int[] GetIntArray(string key)
    {
        string saved = PlayerPrefs.GetString(key);
        return saved == "" ? new int[0] : saved.Split('\n').Select(int.Parse).ToArray();
    }

    public static void SetStringArray(string key, string[] values) { PlayerPrefs.SetString(key, string.Join("\n", values)); }

    /// <summary>size copies of defaultValue when the key is missing.</summary>
    public static string[] GetStringArray(string key, string defaultValue, int size)
    {
        return PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key).Split('\n') : Enumerable.Repeat(defaultValue, size).ToArray();
    }
}
