/*
 * Drives the game through Program's own entry points (Select, the Scenes builders, Play and Touch)
 * and checks the loaded scene, UI components, stats and saved preferences afterwards. The
 * constructor resets every static value that a test changes, so tests do not depend on the order
 * they run in. Tests that need saved progress set LevelManager's fields and call saveData before
 * Select.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The game, as the example plays it: its scenes and the stand-in's frame loop.
public class GameTests
{
    /// <summary>
    /// Three short taps: right from 1 to 1.2 s, right from 4.4 to 4.6 s, left from 9 to 9.2 s.
    /// LevelOneIsWonWithItsInput expects exactly 3 moves from them.
    /// </summary>
    static readonly string[] winLevel1 = { "1:R", "1.2:-", "4.4:R", "4.6:-", "9:L", "9.2:-" };

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        SetRandom.random = false;
        LevelManager.newestLevel = LevelManager.selectedLevel = LevelManager.newestStage = 0;
        Time.timeScale = 1;
        // Lets go of any finger a previous test left held and puts the pointer back at the
        // screen's centre.
        Program.Touch("-");
        // The camera size checked below and the touch positions Touch computes both depend on this
        // 1080 by 1920 screen.
        Screen.width = 1080;
        Screen.height = 1920;
    }

    static void Frames(int count)
    {
        for (int i = 0; i < count; i++) Engine.Frame();
    }

    static GameObject Find(string name) => GameObject.Find(name);

    [Fact]
    public void SignInAtStartAnswersFalseAndIsLogged()
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Scenes.Menu();
        Engine.Frame();
        Console.SetOut(console);

        Assert.False(Social.localUser.authenticated);
        // The sign-in answer is logged last: a "logged in" line, then "False".
        Assert.EndsWith("logged in" + Environment.NewLine + "False" + Environment.NewLine, output.ToString());
    }

    [Fact]
    public void CameraFitsTheScreensAspect()
    {
        Scenes.Menu();
        Engine.Frame();
        Assert.Equal(5.5f, Find("Main Camera").GetComponent<Camera>().orthographicSize, 3);
    }

    [Fact]
    public void MenuSquareDriftsDownToItsPlace()
    {
        Scenes.Menu();
        Frames(100);
        // After 100 frames the square is still near y 3.5; after 2100 frames it has settled at -3.
        Assert.InRange(Find("Square").transform.position.y, 3.4f, 3.6f);
        Frames(2000);
        Assert.Equal(-3f, Find("Square").transform.position.y, 2);
    }

    static string Colour(int level) => Find("Level" + level).GetComponent<Image>().color.ToString();

    static bool Tappable(int level) => Find("Level" + level).GetComponent<Button>().interactable;

    [Fact]
    public void LevelSelectShowsProgressOfBothStages()
    {
        // Finished levels show a half-transparent dark green, and the newest level shows full
        // green.
        string green = Color.green.ToString(), done = new Color(0, 0.5f, 0, 0.5f).ToString();
        (LevelManager.newestLevel, LevelManager.newestStage) = (4, 1);
        // With newest level 4 in stage 1, levels 1 to 4 can be tapped and 5 stays locked.
        LevelManager.saveData();
        Assert.True(Program.Select(4));
        Assert.Equal((done, done, green), (Colour(3), Colour(1), Colour(4)));
        Assert.True(Tappable(1) && Tappable(3) && Tappable(4));
        Assert.False(Tappable(5));
        Assert.Equal("", Find("Completed").GetComponent<Text>().text);
        Assert.False(Program.Select(5));

        (LevelManager.newestLevel, LevelManager.newestStage) = (12, 2);
        LevelManager.saveData();
        Assert.True(Program.Select(9));
        Assert.Equal(done, Colour(9));
        Assert.StartsWith("Stage completed", Find("Completed").GetComponent<Text>().text);
        Assert.True(Program.Select(12));
        Assert.Equal((done, green), (Colour(11), Colour(12)));
        Assert.False(Tappable(13));
    }

    [Fact]
    public void LevelOneIsWonWithItsInput()
    {
        Assert.True(Program.Select(1));
        Scenes.Game();
        Program.Play(winLevel1);
        Assert.Equal("next level scene", Application.loadedLevelName);
        // These values come from the three taps in winLevel1: 3 moves for a distance of 30.
        Assert.Equal(26f, StatsManager.statsRedSquares);
        Assert.Equal((3, 30), (StatsManager.statsMoves, StatsManager.statsDistance));

        // the win unlocks level 2
        Assert.True(Program.Select(2));
        Assert.Equal(Color.green.ToString(), Colour(2));
    }

    // the win line, sent as SpawnManager sends it, reaches the player
    static void ReachWinLine(int level, int newestLevel)
    {
        (LevelManager.newestLevel, LevelManager.newestStage) = (newestLevel, (newestLevel - 1) / 9 + 1);
        LevelManager.saveData();
        Assert.True(Program.Select(level));
        Scenes.Game();
        Engine.Frame();
        GameObject winLine = Find("WinLine");
        winLine.tag = "Green";
        winLine.GetComponent<Rigidbody2D>().isKinematic = false;
        // Putting the line on the player makes them overlap, so the next frame must load the next
        // level scene.
        winLine.transform.position = Find("Player").transform.position;
        Engine.Frame();
        Assert.Equal("next level scene", Application.loadedLevelName);
    }

    [Fact]
    public void WinningLevelNineCompletesStageOne()
    {
        // Winning level 9 marks stage 1 as completed and unlocks level 10 as the newest level.
        ReachWinLine(9, 9);
        Assert.True(Program.Select(1));
        Assert.StartsWith("Stage completed", Find("Completed").GetComponent<Text>().text);
        Assert.True(Program.Select(10));
        Assert.Equal(Color.green.ToString(), Colour(10));
    }

    [Fact]
    public void WinningAnOlderLevelAgainKeepsProgress()
    {
        // Winning level 2 while level 5 is the newest must not move the saved progress back.
        ReachWinLine(2, 5);
        LevelManager.loadData();
        Assert.Equal((5, 1), (LevelManager.newestLevel, LevelManager.newestStage));
    }

    [Fact]
    public void HitInALevelEndsIt()
    {
        LevelManager.selectedLevel = 1;
        Scenes.Game();
        Text levelText = Find("Level Text").GetComponent<Text>();
        Transform leftPanel = Find("LeftPanel").transform;
        // With no touch at all the player never moves, so a hit ends the level on the end scene.
        Program.Play();
        Assert.Equal("end scene", Application.loadedLevelName);
        Assert.Equal("Level 1", levelText.text);
        Assert.InRange(leftPanel.position.y, 0f, 0.2f);
    }

    [Fact]
    public void EndlessModeKeepsTimeAndBestTime()
    {
        new SetRandom();
        Scenes.Game();
        Engine.Frame();
        Assert.Equal("Endless Mode", Find("Level Text").GetComponent<Text>().text);
        GameObject[] wave = GameObject.FindGameObjectsWithTag("Red");
        // The first endless wave has 52 red squares, each falling at 5 units per second.
        Assert.Equal(52, wave.Length);
        Assert.All(wave, square => Assert.Equal(-5f, square.GetComponent<Rigidbody2D>().velocity.y));

        Program.Play();
        Assert.Equal("random end scene", Application.loadedLevelName);
        Assert.InRange(StatsManager.statsScoreTime, 1, 3);
        // With no best time saved yet, the survived time becomes the best time.
        Assert.Equal((float)StatsManager.statsScoreTime, PlayerPrefs.GetFloat("bestTime"));
    }

    [Fact]
    public void EndlessModeKeepsAHigherBestTime()
    {
        // A saved best time of 100 s is higher than any 1 to 3 s run, so it must stay.
        PlayerPrefs.SetFloat("bestTime", 100);
        new SetRandom();
        Scenes.Game();
        Program.Play();
        Assert.InRange(StatsManager.statsScoreTime, 1, 3);
        Assert.Equal(100f, PlayerPrefs.GetFloat("bestTime"));
    }

    [Fact]
    public void SteeringCountsMovesAndDistanceWithinTheWalls()
    {
        LevelManager.selectedLevel = 1;
        Scenes.Game();
        Transform player = Find("Player").transform;
        GameObject rocks = Find("Particle System");

        Program.Touch("R");
        Frames(5);
        // 5 frames held on the right move the player 0.5, which is 0.1 per frame.
        Assert.Equal(0.5f, player.position.x, 3);
        Assert.True(rocks.activeSelf);
        Assert.Equal(player.position.x, rocks.transform.position.x);
        Program.Touch("L");
        Frames(3);
        // The turn to the left counts as a second move, and distance counts every frame steered: 5
        // + 3 = 8.
        Assert.Equal((2, 8), (StatsManager.statsMoves, StatsManager.statsDistance));

        Program.Touch("T");
        // A touch on the top tenth neither moves the player nor counts as a move: x stays at 0.5 −
        // 0.3 = 0.2, and the particles stop.
        Frames(3);
        Assert.Equal(0.2f, player.position.x, 3);
        Assert.False(rocks.activeSelf);

        Program.Touch("R");
        Frames(40);
        // The wall stops the player at 2.9 after 27 frames of movement: distance grows by 27 to
        // 35, and the turn is move 3.
        Assert.Equal(2.9f, player.position.x, 3);
        Assert.Equal((3, 35), (StatsManager.statsMoves, StatsManager.statsDistance));
    }
}
