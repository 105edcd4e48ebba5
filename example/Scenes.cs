// The game's scenes, built in code as Unity would load them from its scene files, which are not in the repository.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code: Application.LoadLevel sets the scene name and clears every object of
/// the previous scene, so it must come first, and then named GameObjects are created for the game's
/// scripts to find by name. Place sets position and scale, and that scale is also the box the
/// engine's overlap test uses. Solid adds a Rigidbody2D and a Collider2D, and collisions are
/// reported only where one side is non-kinematic, so of the objects built here only the Player can
/// set them off. In a level select only the Level1 button starts tappable, each grey at half alpha,
/// and stage 1's Completed text starts empty. Menu and game get the same camera object with its
/// SetCamera script.
/// </summary>
public static class Scenes
{
    public static void Menu()
    {
        Application.LoadLevel("menu");
        MainCamera();
        new GameObject("Google Play").AddComponent<GooglePlayInit>();
        Place("Square", 0, 5, 1, 1).AddComponent<NewBehaviourScript>();
    }

    // stage 1: "level select", Level1-Level9 and the Completed text; stage 2: "level select 2", Level10-Level18
    public static void LevelSelect(int stage)
    {
        Application.LoadLevel(stage == 1 ? "level select" : "level select 2");
        for (int level = stage * 9 - 8; level <= stage * 9; level++)
        {
            GameObject button = new GameObject("Level" + level);
            button.AddComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
            button.AddComponent<Button>().interactable = level == 1;
        }
        if (stage == 1) new GameObject("Completed").AddComponent<Text>();
        new GameObject("Level Unlock").AddComponent<LevelUnlock>();
    }

    // the field is 6 wide (-3 to 3); the red squares (0.5) leave gaps that the player (0.3) can pass
    public static void Game()
    {
        Application.LoadLevel("game");
        MainCamera();
        Solid("Player", 0, -3, 0.3f, 0.3f, false).AddComponent<PlayerMovement>();
        new GameObject("Particle System");
        Solid("CubeRed", 10, 10, 0.5f, 0.5f, true).AddComponent<MeshRenderer>();
        GameObject winLine = Solid("WinLine", 10, 20, 6, 0.2f, true);
        winLine.tag = "Respawn";
        winLine.AddComponent<MeshRenderer>();
        new GameObject("Level Text").AddComponent<Text>();
        Place("LeftPanel", -3.5f, 6, 1, 11);
        Place("RightPanel", 3.5f, 6, 1, 11);
        new GameObject("Spawn Manager").AddComponent<SpawnManager>();
    }

    static void MainCamera()
    {
        GameObject camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<SetCamera>();
    }

    static GameObject Place(string name, float x, float y, float width, float height)
    {
        GameObject placed = new GameObject(name);
        placed.transform.position = new Vector3(x, y, 0);
        placed.transform.localScale = new Vector3(width, height, 1);
        return placed;
    }

    static GameObject Solid(string name, float x, float y, float width, float height, bool kinematic)
    {
        GameObject solid = Place(name, x, y, width, height);
        solid.AddComponent<Rigidbody2D>().isKinematic = kinematic;
        solid.AddComponent<Collider2D>();
        return solid;
    }
}
