// The start: does Unity's part for the game's scripts (loads each scene, built in code by Scenes, runs the frames,
// feeds the touches) and prints what the screen would show.
//   dotnet run --project example -- LEVEL [SECONDS:SIDE ...]
// LEVEL: 1 to 18 or endless. From SECONDS after the game scene starts, a touch is held on the left half (L), the
// right half (R) or the top tenth (T) of the screen, or let go (-).
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: dotnet run --project example -- LEVEL|endless [SECONDS:L|R|T|- ...]");
            return;
        }
        Screen.width = 1080;
        Screen.height = 1920;

        Scenes.Menu();
        for (int frame = 0; frame < 100; frame++) Engine.Frame();
        Console.WriteLine($"menu: camera orthographicSize {GameObject.Find("Main Camera").GetComponent<Camera>().orthographicSize}, square at {GameObject.Find("Square").transform.position}");

        if (args[0] == "endless") new SetRandom(); // the endless button
        else if (!Select(int.Parse(args[0])))
        {
            PlayerPrefs.Save();
            return;
        }
        Scenes.Game();
        Play(args.Skip(1).ToArray());
        PlayerPrefs.Save(); // as Unity saves on quit
    }

    // the level select of the level's stage, then a tap on the level's button, which selects it unless it is locked
    public static bool Select(int level)
    {
        int stage = (level - 1) / 9 + 1;
        Scenes.LevelSelect(stage);
        Engine.Frame();
        Console.WriteLine(Application.loadedLevelName + ":");
        for (int n = stage * 9 - 8; n <= stage * 9; n++)
        {
            GameObject button = GameObject.Find("Level" + n);
            Console.WriteLine($"  Level{n}: {button.GetComponent<Image>().color}, " + (button.GetComponent<Button>().interactable ? "can be tapped" : "locked"));
        }
        if (stage == 1) Console.WriteLine($"  Completed: \"{GameObject.Find("Completed").GetComponent<Text>().text}\"");
        if (!GameObject.Find("Level" + level).GetComponent<Button>().interactable)
        {
            Console.WriteLine($"Level{level} is locked");
            return false;
        }
        LevelManager.selectedLevel = level;
        return true;
    }

    // frames of the game scene, with the touches given, until a script loads another scene or 120 s have passed
    public static void Play(params string[] touches)
    {
        Text levelText = GameObject.Find("Level Text").GetComponent<Text>();
        // each touch as the frame it starts at and its side
        (double start, string side)[] timed = touches.Select(t => t.Split(':'))
            .Select(t => (Math.Round(double.Parse(t[0], CultureInfo.InvariantCulture) / Engine.frameTime), t[1])).ToArray();
        int frame = 0;
        while (Application.loadedLevelName == "game" && frame < 6000)
        {
            frame++;
            string side = "-";
            foreach ((double start, string held) in timed)
                if (start <= frame) side = held;
            Touch(side);
            Engine.Frame();
        }
        Console.WriteLine(levelText.text);
        Console.WriteLine(Application.loadedLevelName == "game" ? "no scene loaded in 120 s" : FormattableString.Invariant($"{Application.loadedLevelName} loaded at {frame * Engine.frameTime:F2} s"));
        Console.WriteLine($"moves {StatsManager.statsMoves}, distance {StatsManager.statsDistance}, squares dodged {StatsManager.statsRedSquares}, time survived {StatsManager.statsScoreTime} s");
        Console.WriteLine($"best time {PlayerPrefs.GetFloat("bestTime")} s");
    }

    // a finger on the left half (L), the right half (R) or the top tenth (T) of the screen, or none (-)
    public static void Touch(string side)
    {
        Input.touching = side != "-";
        Input.mousePosition = new Vector3(Screen.width * (side == "L" ? 0.25f : side == "R" ? 0.75f : 0.5f), Screen.height * (side == "T" ? 0.95f : 0.5f), 0);
    }
}
