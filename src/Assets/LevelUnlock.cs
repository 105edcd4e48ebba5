/*
 * Reloads saved progress, then colors and enables the level buttons of whichever level-select
 * scene is loaded. The first scene uses buttons Level1 to Level9, and the second uses Level10 to
 * Level18 with the level count shifted by 9. Buttons below the newest level get a dim green and
 * become clickable. The newest one turns bright green only when the saved stage matches the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelUnlock : MonoBehaviour {


	// Use this for initialization
	void Start () {
        
        LevelManager.loadData();
        if (Application.loadedLevelName == "level select")
        {

            GameObject[] levels = new GameObject[9];

            levels[0] = GameObject.Find("Level1");
            levels[1] = GameObject.Find("Level2");
            levels[2] = GameObject.Find("Level3");
            levels[3] = GameObject.Find("Level4");
            levels[4] = GameObject.Find("Level5");
            levels[5] = GameObject.Find("Level6");
            levels[6] = GameObject.Find("Level7");
            levels[7] = GameObject.Find("Level8");
            levels[8] = GameObject.Find("Level9");

            GameObject completed = GameObject.Find("Completed");

            
            // The first button is always tinted here but not made interactable.
            levels[0].GetComponent<Image>().color = new Color(0, 0.9f, 0, 0.5f);


            // Each pass dims button i-1 and paints button i, which the next pass dims again, so
            // only the last i keeps the bright color. With newestLevel 4, i runs 1 to 3: Level1 to
            // Level3 are dim and Level4 is bright if newestStage is 1. With newestLevel 10 or
            // more, i stops at 8.
            for (int i = 1; i < LevelManager.newestLevel && i < levels.Length; i++)
            {
                levels[i - 1].GetComponent<Image>().color = new Color(0, 0.5f, 0, 0.5f);
                levels[i - 1].GetComponent<Button>().interactable = true;

                if (LevelManager.newestStage == 1)
                {
                    levels[i].GetComponent<Image>().color = Color.green;
                    levels[i].GetComponent<Button>().interactable = true;
                }
                else
                {
                    levels[i].GetComponent<Image>().color = new Color(0, 0.5f, 0, 0.5f);
                    levels[i].GetComponent<Button>().interactable = true;
                }
            }

            // The completion message appears only on this first select screen.
            if (LevelManager.newestStage == 2)
            {
                completed.GetComponent<Text>().text = "Stage completed, good job! \n More stages coming soon...";
            }
            
        }
        
        else if (Application.loadedLevelName == "level select 2")
        {
            Debug.Log(LevelManager.newestLevel);
            GameObject[] levels = new GameObject[9];

            levels[0] = GameObject.Find("Level10");
            levels[1] = GameObject.Find("Level11");
            levels[2] = GameObject.Find("Level12");
            levels[3] = GameObject.Find("Level13");
            levels[4] = GameObject.Find("Level14");
            levels[5] = GameObject.Find("Level15");
            levels[6] = GameObject.Find("Level16");
            levels[7] = GameObject.Find("Level17");
            levels[8] = GameObject.Find("Level18");
            // This covers newestLevel 10, where the loop below does not run.
            if (LevelManager.newestStage == 2)
            {
                levels[0].GetComponent<Image>().color = Color.green;
                levels[0].GetComponent<Button>().interactable = true;
            }

            // The bound is shifted by 9. With newestLevel 12, i runs 1 to 2: Level10 and Level11
            // are dim, and Level12 is bright when newestStage is 2.
            for (int i = 1; i < LevelManager.newestLevel - 9 && i < levels.Length; i++)
            {
                levels[i - 1].GetComponent<Image>().color = new Color(0, 0.5f, 0, 0.5f);
                levels[i - 1].GetComponent<Button>().interactable = true;

                if (LevelManager.newestStage == 2)
                {
                    levels[i].GetComponent<Image>().color = Color.green;
                    levels[i].GetComponent<Button>().interactable = true;
                }
                else
                {
                    levels[i].GetComponent<Image>().color = new Color(0, 0.5f, 0, 0.5f);
                    levels[i].GetComponent<Button>().interactable = true;
                }
            }
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
