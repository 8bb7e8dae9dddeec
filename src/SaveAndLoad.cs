using UnityEngine;

/// <summary>
/// Settings kept across starts through PlayerPrefs.
/// </summary>
public static class SaveAndLoad
{
    public static bool SoundActivated = PlayerPrefs.GetInt("SoundActivated", 1) == 1;

    public static void Save()
    {
        PlayerPrefs.SetInt("SoundActivated", SoundActivated ? 1 : 0);
        PlayerPrefs.Save();
    }
}
