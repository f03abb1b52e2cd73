using UnityEngine;

/// <summary>
/// Reads and writes settings through PlayerPrefs. A bool is kept as the int 1 or 0, and an unset
/// string reads as "".
/// </summary>
public static class PlayerUtils
{
    public static bool GetBool(string key)
    {
        return PlayerPrefs.GetInt(key, 0) == 1;
    }

    public static void SetBool(string key, bool value)
    {
        PlayerPrefs.SetInt(key, value ? 1 : 0);
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key, "");
    }

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
    }
}
