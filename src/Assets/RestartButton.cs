/*
 * Finds scene objects by name in Start. SetHighscore compares the integer shown in the time text
 * with the high-time text, and the larger value goes into high-time. It then stores that value in
 * PlayerPrefs under "highscore" and saves.
 */
using UnityEngine;
using UnityEngine.UI;

public class RestartButton : MonoBehaviour
{
    GameObject time;
    GameObject highTime;
    GameObject[] redClones;
    GameObject start;
    GameObject winLine;
    GameObject nextLevelText;
    public static float timeLast = 0;


    PlayerMovement playerMovement;

    // Use this for initialization
    void Start () {
        time = GameObject.Find("Time Text");

        winLine = GameObject.Find("WinLine");
        nextLevelText = GameObject.Find("Next Level Text");
	}

    void Update()
    {
    }

    public void OnMouseDown () {
	}

    private void SetHighscore()
    {
        //time tracker
        if (int.Parse(time.GetComponent<GUIText>().text) > int.Parse(highTime.GetComponent<GUIText>().text))
        {
            highTime.GetComponent<GUIText>().text = string.Empty + int.Parse(time.GetComponent<GUIText>().text);
        }

        //saving
        string key = "highscore";
        int value = int.Parse(highTime.GetComponent<GUIText>().text);

        // The value is written only when the key already exists.
        if (PlayerPrefs.HasKey(key))
        {
            if (PlayerPrefs.GetInt(key) <= value)
            {
                PlayerPrefs.SetInt(key, value);
            } else
            {
                PlayerPrefs.SetInt(key, value);
            }
        }

        // Save writes the preferences to disk now instead of at quit.
        PlayerPrefs.Save();
    }

}
