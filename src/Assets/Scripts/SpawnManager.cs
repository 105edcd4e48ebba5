/*
 * Spawns the falling red squares for a Unity level, then clears and counts them. Which level runs
 * comes from LevelManager.selectedLevel, or endless mode from SetRandom.random. Start resets the
 * scene once per load. Every frame, Update slides two side panels in, destroys and counts squares
 * that fall below y = -5, and calls the current level method or randomGame only while no object
 * tagged Red is left. The level methods build rows through patternHorizontal and the two
 * patternHorizontalMoving overloads, which clone CubeRed, give each clone a velocity and hide it
 * above the screen. Spawners and Update work together through the Red tag: squares tagged during a
 * spawn are found by the next search and close the spawn gate.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpawnManager : MonoBehaviour
{
    /// <summary>
    /// cubeRed is the scene object every spawned square is cloned from, and cubeRedClone holds only
    /// the most recent clone while it is being set up; winLine is moved and retagged in place
    /// rather than cloned.
    /// </summary>
    GameObject cubeRed, cubeRedClone, player, winLine, winLineClone, levelText;
    /// <summary>
    /// Refilled every frame in Update with all objects tagged Red; randomGame reads it as its
    /// starting count and refills it while building a wave.
    /// </summary>
    private GameObject[] redClones;
    /// <summary>
    /// Side panels found in Start and moved downward during the first four seconds after each load.
    /// </summary>
    GameObject panelLeft, panelRight;
    /// <summary>
    /// Downward speed for endless waves. It starts at -5 and randomGame lowers it by one after each
    /// wave, so waves fall at 5, 6, 7 units per second and so on.
    /// </summary>
    private int endlessVelocity = -5;
    /// <summary>
    /// Row cursor for endless waves: randomGame advances it by 2 or 3 before each row and puts it
    /// back to -5 once a wave is built.
    /// </summary>
    private int rowPos = -5;




    /// <summary>
    /// Runs once per scene load. It caches scene objects by name, labels the level, places the
    /// player and clears leftover squares so that Update starts from an empty field.
    /// </summary>
    void Start()
    {
        // Looked up by name, so the scene needs objects named Player, CubeRed and WinLine; CubeRed
        // serves as the template for every spawned square.
        player = GameObject.Find("Player");
        cubeRed = GameObject.Find("CubeRed");
        winLine = GameObject.Find("WinLine");

        levelText = GameObject.Find("Level Text");
        // SetRandom.random selects endless mode; otherwise the label shows the selected level
        // number, e.g. "Level 7".
        if (!SetRandom.random)
        {
            levelText.GetComponent<Text>().text = "Level " + LevelManager.selectedLevel;
        }
        else
        {
            levelText.GetComponent<Text>().text = "Endless Mode";
        }

        // The player starts each load centered horizontally, three units below the origin.
        player.transform.position = new Vector3(0, -3f, 0);

        panelLeft = GameObject.Find("LeftPanel");
        panelRight = GameObject.Find("RightPanel");

        // Scaled time drives both the physics motion of the squares and Time.timeSinceLevelLoad,
        // which every level's timing reads, so a time scale of zero would stop both falling and
        // spawning.
        Time.timeScale = 1;

        // destroy existing squares from previous level load
        redClones = GameObject.FindGameObjectsWithTag("Red");
        for (int i = 0; i < redClones.Length - 1; i++)
        {
            Destroy(redClones[i]);
        }

        // The fallen-square count restarts at zero for each load; Update adds one for each square
        // that drops out.
        StatsManager.statsRedSquares = 0f;
    }

    // Update is called once per frame
    void Update()
    {
        // For the first four seconds after load, both panels move down at 1.5 units per second,
        // about 6 units in total; after that they stay where the last frame left them.
        if (Time.timeSinceLevelLoad < 4f)
        {
            panelLeft.transform.position = new Vector3(panelLeft.transform.position.x, panelLeft.transform.position.y - Time.deltaTime * 1.5f, panelLeft.transform.position.z);
            panelRight.transform.position = new Vector3(panelRight.transform.position.x, panelRight.transform.position.y - Time.deltaTime * 1.5f, panelRight.transform.position.z);
        }

        // The search runs every frame and picks up squares made by a spawn in the previous frame,
        // because their tag is set when they are created.
        redClones = GameObject.FindGameObjectsWithTag("Red");
        for (int i = 0; i < redClones.Length; i++)
        {
            // A square below y = -5 has left the field; it is destroyed and counted once. Destroy
            // takes effect at the end of the frame, so the square stays in redClones for the rest
            // of this Update.
            if (redClones[i].GetComponent<Rigidbody2D>().transform.position.y < -5f)
            {
                Destroy(redClones[i]);
                StatsManager.statsRedSquares++;
            }
        }

        // Spawning waits until no Red object exists at all. Squares destroyed above still sit in
        // the array this frame, so the next level or wave call comes at least one frame after the
        // last square leaves. Level methods are therefore re-entered on every frame the field is
        // empty, and that is also the only time loadWinLine gets checked.
        if (redClones.Length < 1)
        {
            if (!SetRandom.random)
            {
                // Each number from 1 to 18 maps to a layout method, with 17 and 18 running the
                // level15 layout; any other number spawns nothing here and does not call
                // loadWinLine.
                if (LevelManager.selectedLevel == 1) { level1(); }
                else if (LevelManager.selectedLevel == 2) { level2(); }
                else if (LevelManager.selectedLevel == 3) { level3(); }
                else if (LevelManager.selectedLevel == 4) { level4(); }
                else if (LevelManager.selectedLevel == 5) { level5(); }
                else if (LevelManager.selectedLevel == 6) { level6(); }
                else if (LevelManager.selectedLevel == 7) { level7(); }
                else if (LevelManager.selectedLevel == 8) { level8(); }
                else if (LevelManager.selectedLevel == 9) { level9(); }
                else if (LevelManager.selectedLevel == 10) { level10(); }
                else if (LevelManager.selectedLevel == 11) { level11(); }
                else if (LevelManager.selectedLevel == 12) { level12(); }
                else if (LevelManager.selectedLevel == 13) { level13(); }
                else if (LevelManager.selectedLevel == 14) { level14(); }
                else if (LevelManager.selectedLevel == 15) { level15(); }
                else if (LevelManager.selectedLevel == 16) { level16(); }
                else if (LevelManager.selectedLevel == 17) { level15(); }
                else if (LevelManager.selectedLevel == 18) { level15(); }
            }
            else
            {
                // Endless mode builds a new wave whenever the field is empty and does not call
                // loadWinLine.
                randomGame();
            }
        }

        // Squares are spawned hidden at y of 5 or more, and each one is shown once its body drops
        // below y = 4. This loop only switches renderers on.
        for (int i = 0; i < redClones.Length; i++)
        {
            if (redClones[i].GetComponent<Rigidbody2D>().position.y < 4f)
            {
                redClones[i].GetComponent<MeshRenderer>().enabled = true;
            }
        }


        // The win line gets the same reveal after loadWinLine places it, hidden, at y = 5.
        if (winLine.GetComponent<Rigidbody2D>().position.y < 4f)
        {
            winLine.GetComponent<MeshRenderer>().enabled = true;

        }
    }

    /// <summary>
    /// Builds one endless wave. It adds groups of three rows of 6, 4 and 3 squares (13 squares per
    /// group) until at least 50 Red objects exist, then makes the next wave faster. Update calls it
    /// only when redClones is empty, so the loop runs four times, reaching 13, 26, 39 and then 52
    /// squares.
    /// </summary>
    private void randomGame()
    {
        float endTime = 0.00f;
        if (Time.timeSinceLevelLoad > endTime)
        {
            while (redClones.Length < 50)
            {
                // Random.Range with int arguments excludes the upper bound, so each gap is 2 or 3
                // units. The first row lands at rowPos -3 or -2, that is y = 2 or 3, already below
                // the y = 4 reveal line, so it is shown as soon as Update's reveal loop sees it.
                rowPos += Random.Range(2, 4);
                patternHorizontal(6, rowPos, endlessVelocity);

                rowPos += Random.Range(2, 4);
                patternHorizontal(4, rowPos, endlessVelocity);

                rowPos += Random.Range(2, 4);
                patternHorizontal(3, rowPos, endlessVelocity);

                // Re-reading the tag on each pass lets the loop condition count the squares just
                // made. It also leaves redClones holding the new wave for Update's reveal loop,
                // which runs after this call.
                redClones = GameObject.FindGameObjectsWithTag("Red");
            }
            // Lowered only after the whole wave is built, so all squares in a wave share one
            // speed, and the next wave falls faster, e.g. -6 after -5.
            endlessVelocity--;
            rowPos = -5;
        }

    }

    /// <summary>
    /// The layout methods share one shape. Each spawns all its rows on a frame where
    /// timeSinceLevelLoad lies strictly between time and time + 0.1, and asks loadWinLine to drop
    /// the win line after winLineTime seconds; if no frame lands inside that window, no squares
    /// spawn for the load. Row values are offsets above y = 5: here the last row, 22, starts at y =
    /// 27 and, at the starting speed of 4 units per second, reaches the y = 4 reveal line after
    /// about 5.75 s.
    /// </summary>
    private void level1()
    {
        int time = 2;
        int winLineTime = 5;
        int velocity = -4;

        // Update calls this only while the field is empty. The squares spawned here are tagged
        // Red, so later frames in the same window skip the call and the layout is spawned once.
        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            // Two mirrored blocks: widths 3, 4 and 6 at rows 0, 4 and 8, then 6, 4 and 3 at rows
            // 15, 19 and 22.
            patternHorizontal(3, 0, velocity);
            patternHorizontal(4, 4, velocity);
            patternHorizontal(6, 8, velocity);

            patternHorizontal(6, 15, velocity);
            patternHorizontal(4, 19, velocity);
            patternHorizontal(3, 22, velocity);
        }

        // Called on every empty frame, including the 2 s before the spawn. The last row, at y =
        // 27, needs about 8 s at 4 units per second to pass y = -5, so the win line drops on the
        // first empty frame after that, near 10 s after load.
        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Starts at 1 s with speed 6. Rows 8 and 9 sit one unit apart, and rows 16 to 26 follow at
    /// two-unit steps.
    /// </summary>
    private void level2()
    {
        int time = 1;
        int winLineTime = 5;
        int velocity = -6;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(4, 0, velocity);
            patternHorizontal(3, 2, velocity);
            patternHorizontal(4, 4, velocity);

            patternHorizontal(4, 8, velocity);
            patternHorizontal(6, 9, velocity);

            patternHorizontal(4, 16, velocity);
            patternHorizontal(3, 18, velocity);
            patternHorizontal(4, 20, velocity);
            patternHorizontal(3, 22, velocity);

            patternHorizontal(6, 24, velocity);
            patternHorizontal(4, 26, velocity);
        }
        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Spawns within the first tenth of a second at speed 7; rows 16, 17 and 18 are stacked one
    /// unit apart.
    /// </summary>
    private void level3()
    {
        int time = 0;
        int winLineTime = 5;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(4, 0, velocity);
            patternHorizontal(3, 1, velocity);
            patternHorizontal(4, 3, velocity);

            patternHorizontal(6, 8, velocity);
            patternHorizontal(3, 16, velocity);
            patternHorizontal(4, 17, velocity);

            patternHorizontal(6, 18, velocity);
            patternHorizontal(4, 20, velocity);
            patternHorizontal(3, 22, velocity);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Three blocks of four rows, each row one unit apart, at rows 0–3, 12–15 and 18–21, falling at
    /// 5 units per second.
    /// </summary>
    private void level4()
    {
        int time = 0;
        int winLineTime = 5;
        int velocity = -5;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(4, 0, velocity);
            patternHorizontal(3, 1, velocity);
            patternHorizontal(4, 2, velocity);
            patternHorizontal(6, 3, velocity);

            patternHorizontal(6, 12, velocity);
            patternHorizontal(4, 13, velocity);
            patternHorizontal(3, 14, velocity);
            patternHorizontal(4, 15, velocity);

            patternHorizontal(4, 18, velocity);
            patternHorizontal(3, 19, velocity);
            patternHorizontal(4, 20, velocity);
            patternHorizontal(6, 21, velocity);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Rows close up toward the top, from two units apart down to half a unit between rows 6 and
    /// 7.5; the win line time is 3 s.
    /// </summary>
    private void level5()
    {
        int time = 0;
        int winLineTime = 3;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(4, 0, velocity);
            patternHorizontal(3, 2, velocity);
            patternHorizontal(4, 4, velocity);
            patternHorizontal(3, 5, velocity);
            patternHorizontal(4, 6, velocity);
            patternHorizontal(3, 6.5f, velocity);
            patternHorizontal(4, 7, velocity);
            patternHorizontal(3, 7.5f, velocity);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Fifteen rows one unit apart at speed 8, grouped in threes by width.
    /// </summary>
    private void level6()
    {
        string name = "Very fast";
        int time = 0;
        int winLineTime = 3;
        int velocity = -8;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(4, 0, velocity);
            patternHorizontal(4, 1, velocity);
            patternHorizontal(4, 2, velocity);
            patternHorizontal(3, 3, velocity);
            patternHorizontal(3, 4, velocity);
            patternHorizontal(3, 5, velocity);
            patternHorizontal(6, 6, velocity);
            patternHorizontal(6, 7, velocity);
            patternHorizontal(6, 8, velocity);
            patternHorizontal(3, 9, velocity);
            patternHorizontal(3, 10, velocity);
            patternHorizontal(3, 11, velocity);
            patternHorizontal(6, 12, velocity);
            patternHorizontal(6, 13, velocity);
            patternHorizontal(6, 14, velocity);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Four blocks of four rows half a unit apart, each mirrored by width, e.g. 6, 3, 3, 6.
    /// </summary>
    private void level7()
    {
        string name = "Do you like symetry?";
        int time = 0;
        int winLineTime = 5;
        int velocity = -5;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(6, 0, velocity);
            patternHorizontal(3, 0.5f, velocity);
            patternHorizontal(3, 1, velocity);
            patternHorizontal(6, 1.5f, velocity);

            patternHorizontal(6, 6, velocity);
            patternHorizontal(4, 6.5f, velocity);
            patternHorizontal(4, 7, velocity);
            patternHorizontal(6, 7.5f, velocity);

            patternHorizontal(3, 12.5f, velocity);
            patternHorizontal(6, 13, velocity);
            patternHorizontal(6, 13.5f, velocity);
            patternHorizontal(3, 14, velocity);

            patternHorizontal(4, 19f, velocity);
            patternHorizontal(6, 19.5f, velocity);
            patternHorizontal(6, 20, velocity);
            patternHorizontal(4, 20.5f, velocity);

        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Only four rows, at rows 20.5 to 22, that is y = 25.5 to 27. At 10 units per second the first
    /// reaches y = 4 after about 2.15 s.
    /// </summary>
    private void level8()
    {
        string name = "you mad bro?";
        int time = 0;
        int winLineTime = 5;
        int velocity = -10;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(3, 20.5f, velocity);
            patternHorizontal(4, 21f, velocity);
            patternHorizontal(3, 21.5f, velocity);
            patternHorizontal(4, 22f, velocity);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Eighteen rows one unit apart, from row 0 to 17, mixing widths 3, 4 and 6 at speed 5.
    /// </summary>
    private void level9()
    {
        string name = "final level";
        int time = 0;
        int winLineTime = 5;
        int velocity = -5;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontal(3, 0, velocity);
            patternHorizontal(6, 1, velocity);
            patternHorizontal(6, 2, velocity);
            patternHorizontal(6, 3, velocity);
            patternHorizontal(6, 4, velocity);
            patternHorizontal(3, 5, velocity);
            patternHorizontal(6, 6, velocity);
            patternHorizontal(4, 7, velocity);
            patternHorizontal(4, 8, velocity);
            patternHorizontal(4, 9, velocity);
            patternHorizontal(4, 10, velocity);
            patternHorizontal(6, 11, velocity);
            patternHorizontal(4, 12, velocity);
            patternHorizontal(3, 13, velocity);
            patternHorizontal(3, 14, velocity);
            patternHorizontal(3, 15, velocity);
            patternHorizontal(3, 16, velocity);
            patternHorizontal(4, 17, velocity);
        }

        loadWinLine(winLineTime);
    }


    /// <summary>
    /// Pairs of three-square rows share a row value but move sideways in opposite directions. For
    /// row 0 at sideways speed 1, the right-moving row starts at x = -3, -1, 1 and the left-moving
    /// one at -1, 1, 3, so the two cross as they fall.
    /// </summary>
    private void level10()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 4;
        int velocity = -5;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(3, 0, velocity, 1);
            patternHorizontalMoving(3, 0, velocity, -1);
            patternHorizontalMoving(3, 2, velocity, 2);
            patternHorizontalMoving(3, 2, velocity, -2);
            patternHorizontalMoving(3, 4, velocity, 4);
            patternHorizontalMoving(3, 4, velocity, -4);
            patternHorizontalMoving(3, 6, velocity, 1);
            patternHorizontalMoving(3, 6, velocity, -1);
            patternHorizontalMoving(3, 8, velocity, 2);
            patternHorizontalMoving(3, 8, velocity, -2);
            patternHorizontalMoving(3, 10, velocity, 4);
            patternHorizontalMoving(3, 10, velocity, -4);
            patternHorizontalMoving(3, 12, velocity, 4);
            patternHorizontalMoving(3, 12, velocity, -4);
            patternHorizontalMoving(3, 14, velocity, 4);
            patternHorizontalMoving(3, 14, velocity, -4);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// One moving row every two units, alternating direction, with sideways speeds 2, 4 and 5.
    /// </summary>
    private void level11()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 5;
        int velocity = -5;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(3, 0, velocity, 2);
            patternHorizontalMoving(3, 2, velocity, -2);
            patternHorizontalMoving(3, 4, velocity, -4);
            patternHorizontalMoving(3, 6, velocity, 4);
            patternHorizontalMoving(3, 8, velocity, -5);
            patternHorizontalMoving(3, 10, velocity, 5);
            patternHorizontalMoving(3, 12, velocity, -5);
            patternHorizontalMoving(3, 14, velocity, 5);
            patternHorizontalMoving(3, 16, velocity, -4);
            patternHorizontalMoving(3, 18, velocity, 4);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// All rows move right. The starting offset is the sideways speed plus the row, so row 8 at
    /// speed 10 starts at x = -20, -18, -16.
    /// </summary>
    private void level12()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 4;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(3, 0, velocity, 6);
            patternHorizontalMoving(3, 2, velocity, 5);
            patternHorizontalMoving(3, 4, velocity, 4);
            patternHorizontalMoving(3, 6, velocity, 3);
            patternHorizontalMoving(3, 8, velocity, 10);
            patternHorizontalMoving(3, 10, velocity, 9);
            patternHorizontalMoving(3, 12, velocity, 8);
            patternHorizontalMoving(3, 14, velocity, 7);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Four-wide rows: four moving right at speed 5 at rows 0, 2, 4 and 6, then four moving left at
    /// rows 10, 12, 14 and 16.
    /// </summary>
    private void level13()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 4;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {

            patternHorizontalMoving(4, 0, velocity, 5);
            patternHorizontalMoving(4, 2, velocity, 5);
            patternHorizontalMoving(4, 4, velocity, 5);
            patternHorizontalMoving(4, 6, velocity, 5);
            patternHorizontalMoving(4, 10, velocity, -5);
            patternHorizontalMoving(4, 12, velocity, -5);
            patternHorizontalMoving(4, 14, velocity, -5);
            patternHorizontalMoving(4, 16, velocity, -5);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Same row values as level13, but the direction flips on every row.
    /// </summary>
    private void level14()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 4;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(4, 0, velocity, 4);
            patternHorizontalMoving(4, 2, velocity, -4);
            patternHorizontalMoving(4, 4, velocity, 4);
            patternHorizontalMoving(4, 6, velocity, -4);
            patternHorizontalMoving(4, 10, velocity, 5);
            patternHorizontalMoving(4, 12, velocity, -5);
            patternHorizontalMoving(4, 14, velocity, 5);
            patternHorizontalMoving(4, 16, velocity, -5);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Mixes both overloads: the first five rows use the offset based on row, the last four a fixed
    /// xPos. For row 20 with xPos 17 and count 5, x = -19.5, -18.5, -17, -15.5, -14.5 at y = 25.
    /// </summary>
    private void level15()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 5;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(4, 0, velocity, 4);
            patternHorizontalMoving(4, 4, velocity, 4);
            patternHorizontalMoving(4, 2, velocity, 4);
            patternHorizontalMoving(4, 12, velocity, 5);
            patternHorizontalMoving(4, 12, velocity, -5);


            patternHorizontalMoving(5, 20, 17, velocity, 5);
            patternHorizontalMoving(5, 22, 18, velocity, -5);
            patternHorizontalMoving(5, 24, 19, velocity, 5);
            patternHorizontalMoving(5, 26, 20, velocity, -5);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Four close rows at sideways speeds ±1 and ±2, then four three-wide rows with fixed offsets 5
    /// to 8 at speed ±3.
    /// </summary>
    private void level16()
    {
        string name = "welcome to diagonal world";
        int time = 0;
        int winLineTime = 5;
        int velocity = -7;

        if (Time.timeSinceLevelLoad > time && Time.timeSinceLevelLoad < time + 0.1f)
        {
            patternHorizontalMoving(4, 0, velocity, 1);
            patternHorizontalMoving(4, 1, velocity, -1);
            patternHorizontalMoving(4, 2, velocity, 2);
            patternHorizontalMoving(4, 3, velocity, -2);

            patternHorizontalMoving(3, 7, 5, velocity, 3);
            patternHorizontalMoving(3, 8, 6, velocity, -3);
            patternHorizontalMoving(3, 9, 7, velocity, 3);
            patternHorizontalMoving(3, 10, 8, velocity, -3);
        }

        loadWinLine(winLineTime);
    }

    /// <summary>
    /// Drops the win line once per load. The Respawn tag marks the line as waiting, and retagging
    /// it Green after the launch stops later calls from resetting it. The line is made dynamic,
    /// given a starting velocity of 5 units per second downward, moved to (0, 5) and hidden; at
    /// that starting speed, Update shows it about 0.2 s later, once it is below y = 4.
    /// </summary>
    private void loadWinLine(int endTime)
    {
        if (Time.timeSinceLevelLoad > endTime && winLine.tag == "Respawn")
        {
            winLine.GetComponent<Rigidbody2D>().isKinematic = false;
            winLine.GetComponent<Rigidbody2D>().velocity = new Vector2(0, -5);
            winLine.GetComponent<Rigidbody2D>().transform.position = new Vector3(0, 5, 0);
            // A load whose win line is not tagged Respawn gets no drop from this method.
            winLine.tag = "Green";
            winLine.GetComponent<MeshRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Spawns one row of count squares that fall straight down at velocity. Counts 3, 4, 5 and 6
    /// each have a fixed x layout, and any other count spawns nothing. The row value is added to a
    /// base of y = 5, so row 0 starts at y = 5 and row 4 at y = 9, and higher rows reach the screen
    /// later.
    /// </summary>
    private void patternHorizontal(int count, float row, float velocity)
    {
        if (count == 3)
        {
            // Three squares two units apart, centered on x = 0.
            float[] pos = new[] { -2f, 0f, 2f };
            for (int i = 0; i < pos.Length; i++)
            {
                // Each clone is made dynamic so that its velocity moves it, tagged Red so that
                // Update counts it and waits on it, and hidden until it falls below y = 4. Setting
                // tag through the Rigidbody2D component sets the tag of the clone's GameObject.
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocity);
                cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row, 0);
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 4)
        {
            // Four squares at odd x from -3 to 3, two units apart.
            float[] pos = new[] { -3f, -1f, 1f, 3f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocity);
                cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row, 0);
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 5)
        {
            // Five squares with uneven gaps: one unit at each edge and 1.5 units around the
            // center.
            float[] pos = new[] { -2.5f, -1.5f, 0f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocity);
                cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row, 0);
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 6)
        {
            // Six squares one unit apart spanning x = -2.5 to 2.5, the densest of the four
            // layouts.
            float[] pos = new[] { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(0, velocity);
                cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row, 0);
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Like patternHorizontal, but each square also moves sideways at velocityHorizontal, and the
    /// row starts shifted away from its direction of travel by velocityHorizontal + row units. With
    /// count 3 at row 2, speed 2 starts the row at x = -6, -4, -2 and speed -2 at 2, 4, 6. Because
    /// the shift grows with row, higher rows, which fall longer before they show, start farther
    /// out.
    /// </summary>
    private void patternHorizontalMoving(int count, float row, int velocity, int velocityHorizontal)
    {
        if (count == 3)
        {
            float[] pos = new[] { -2f, 0f, 2f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                // The int sideways speed becomes the x component of the starting velocity
                // directly.
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);

                // A sideways speed of zero takes the else branch, so the row is still shifted
                // right by row units while it does not move sideways.
                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal - row, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal + row, 5 + row, 0);
                }

                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 4)
        {
            float[] pos = new[] { -3f, -1f, 1f, 3f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal - row, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal + row, 5 + row, 0);
                }

                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 5)
        {
            float[] pos = new[] { -2.5f, -1.5f, 0f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal - row, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal + row, 5 + row, 0);
                }

                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 6)
        {
            float[] pos = new[] { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal - row, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - velocityHorizontal + row, 5 + row, 0);
                }
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }

    /// <summary>
    /// Variant with an explicit xPos: the row is shifted by xPos alone, to the left when
    /// velocityHorizontal is positive and to the right otherwise, whatever the row or speed. For
    /// count 3 with xPos 5 and speed 3, x = -7, -5, -3.
    /// </summary>
    private void patternHorizontalMoving(int count, float row, int xPos, int velocity, int velocityHorizontal)
    {
        if (count == 3)
        {
            float[] pos = new[] { -2f, 0f, 2f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);

                // As in the other overload, a sideways speed of zero shifts the row to the right.
                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - xPos, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] + xPos, 5 + row, 0);
                }
                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 4)
        {
            float[] pos = new[] { -3f, -1f, 1f, 3f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - xPos, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] + xPos, 5 + row, 0);
                }

                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 5)
        {
            float[] pos = new[] { -2.5f, -1.5f, 0f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - xPos, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] + xPos, 5 + row, 0);
                }

                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else if (count == 6)
        {
            float[] pos = new[] { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
            for (int i = 0; i < pos.Length; i++)
            {
                cubeRedClone = Instantiate(cubeRed);
                cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(velocityHorizontal, velocity);


                if (velocityHorizontal > 0)
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] - xPos, 5 + row, 0);
                }
                else
                {
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i] + xPos, 5 + row, 0);
                }


                cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }



    /// <summary>
    /// Spawns squares in a staircase instead of a flat row, drifting sideways at 1 unit per second.
    /// When left is false it drifts right with the lowest square at the left end; when left is true
    /// it drifts left with the lowest square at the right end. Counts 6, 4 and 3 are handled, and
    /// any other count spawns nothing.
    /// </summary>
    private void patternDiagonal(bool left, int count, float row, int velocity)
    {
        if (count == 6)
        {
            if (!left)
            {
                float[] pos = new[] { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(1, velocity);
                    // Each square sits half a unit above the one to its left, so the six span y =
                    // 5 + row to 7.5 + row.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row + (i / 2f), 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                float[] pos = new[] { -2.5f, -1.5f, -0.5f, 0.5f, 1.5f, 2.5f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, velocity);
                    // This adds pos.Length - 1 = 5 while each step is only half a unit, so the six
                    // squares run from y = 10 + row at the left down to 7.5 + row at the right.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row - (i / 2f) + (pos.Length - 1), 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        else if (count == 4)
        {
            if (!left)
            {
                float[] pos = new[] { -3f, -1f, 1f, 3f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(1, velocity);
                    // One unit per step, from y = 5 + row up to 8 + row.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row + (i * 1f), 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                float[] pos = new[] { -3f, -1f, 1f, 3f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, velocity);
                    // Adding 3 mirrors the right-moving case: 8 + row at the left down to 5 + row
                    // at the right.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row - (i * 1f) + (pos.Length - 1), 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        else if (count == 3)
        {
            if (!left)
            {
                float[] pos = new[] { -2f, 0f, 2f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(1, velocity);
                    // Three squares rising one unit per step, from y = 5 + row to 7 + row.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row + i, 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
            else
            {
                float[] pos = new[] { -2f, 0f, 2f };
                for (int i = 0; i < pos.Length; i++)
                {
                    cubeRedClone = Instantiate(cubeRed);
                    cubeRedClone.GetComponent<Rigidbody2D>().isKinematic = false;
                    cubeRedClone.GetComponent<Rigidbody2D>().velocity = new Vector2(-1, velocity);
                    // Mirror of the case above: 7 + row at the left down to 5 + row at the right.
                    cubeRedClone.GetComponent<Rigidbody2D>().transform.position = new Vector3(pos[i], 5 + row - i + (pos.Length - 1), 0);
                    cubeRedClone.GetComponent<Rigidbody2D>().tag = "Red";
                    cubeRedClone.GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }
}
