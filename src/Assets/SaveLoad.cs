/*
 * Stores and restores newestLevel under its own PlayerPrefs key, separate from LevelManager's
 * keys.
 */
using UnityEngine;

public class SaveLoad {

    public static void Save() 
    {
        PlayerPrefs.SetInt("levelDTS", LevelManager.newestLevel);
    }

    public static void Load()
    {
        LevelManager.newestLevel = PlayerPrefs.GetInt("levelDTS");
    }
}
