/*
 * Keeps level progress in static fields shared by every scene and saves or restores the newest
 * level and stage through PlayerPrefs; call loadData before reading them, since they start at
 * zero.
 */
using UnityEngine;

public class LevelManager {

    public static int newestLevel; //with stage id
    public static int selectedLevel; //with stage id
    public static int newestStage;

    public static void saveData()
    {
        PlayerPrefs.SetInt("DTSnewestLevel",newestLevel);
        PlayerPrefs.SetInt("DTSnewestStage",newestStage);
    }

    public static void loadData()
    {

        // GetInt returns 0 for a missing key, so a first run starts at level 1, stage 1;
        // selectedLevel is set only on this path.
        if (PlayerPrefs.GetInt("DTSnewestLevel") == 0)
        {
            newestLevel = 1;
            selectedLevel = 1;
            newestStage = 1;
        }
        else
        {
            newestLevel = PlayerPrefs.GetInt("DTSnewestLevel");
            newestStage = PlayerPrefs.GetInt("DTSnewestStage");
            Debug.Log(newestStage);
        }

    }
}
