/*
 * Checks that progress reads as level 1 and stage 1 when nothing is saved, and that values written
 * by saveData and SaveLoad.Save come back through loadData and SaveLoad.Load.
 */
using UnityEngine;
using Xunit;

// The engine's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ProgressTests
{
    public ProgressTests()
    {
        // Clears all saved preferences, so the first loadData reads its defaults.
        PlayerPrefs.DeleteAll();
    }

    [Fact]
    public void ProgressStartsAtLevelOneAndComesBackAsSaved()
    {
        LevelManager.loadData();
        Assert.Equal((1, 1, 1), (LevelManager.newestLevel, LevelManager.selectedLevel, LevelManager.newestStage));

        LevelManager.newestLevel = 11;
        LevelManager.newestStage = 2;
        LevelManager.saveData();
        SaveLoad.Save();
        LevelManager.newestLevel = LevelManager.newestStage = 0;
        LevelManager.loadData();
        Assert.Equal((11, 2), (LevelManager.newestLevel, LevelManager.newestStage));

        // Only SaveLoad.Load can bring 11 back here, since the field was just zeroed.
        LevelManager.newestLevel = 0;
        SaveLoad.Load();
        Assert.Equal(11, LevelManager.newestLevel);
    }
}
