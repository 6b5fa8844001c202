/*
 * Checks how levelManager chooses which of three levels to show and where it moves "Vehicles". In
 * play mode the choice comes from the level picked on the level screen. In test mode it comes from
 * TestModelevelNo.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelManagerTests : GameTest
{
    // A designer's scene that holds levelManager, with three levels and their start points.
    static void LoadDesignerScene(bool testMode)
    {
        // Builds the scene in code. Start points sit at x = 1, 2 and 3, so the final position of
        // "Vehicles" shows which point was used.
        Engine.AddScene("Designer", () =>
        {
            var manager = new GameObject("levelManager").AddComponent<levelManager>();
            // These fields are set before Engine.Load, so they are in place when the manager acts
            // on load.
            manager.testMode = testMode;
            manager.TestModelevelNo = 2;
            manager.Levels = Enumerable.Range(1, 3).Select(i => new GameObject("Level" + i)).ToArray();
            manager.levelPos = Enumerable.Range(1, 3).Select(i => new GameObject("Pos" + i)).ToArray();
            for (int i = 0; i < 3; i++) manager.levelPos[i].transform.position = new Vector3(i + 1, 0, 0);
            manager.Vehicles = new GameObject("Vehicles");
        });
        Engine.Load("Designer");
    }

    static string[] LevelsShown() => new[] { "Level1", "Level2", "Level3" }.Where(Shown).ToArray();

    [Fact]
    public void PlayModeShowsTheLevelChosenOnTheLevelScreen()
    {
        OpenLevelScreen();
        // Button argument 2 stores CurrentLevel 3, so Level3 and the start point at x = 3 are
        // expected. The argument is zero-based.
        Do("click LevelButtonClicked 2");
        LoadDesignerScene(testMode: false);
        Assert.Equal(new[] { "Level3" }, LevelsShown());
        Assert.Equal(new Vector3(3, 0, 0), Find("Vehicles").transform.position);
    }

    [Fact]
    public void TestModeShowsTheOneBasedTestLevel()
    {
        // TestModelevelNo 2 selects Level2 and the point at x = 2. Test mode is one-based, unlike
        // the button argument.
        LoadDesignerScene(testMode: true);
        Assert.Equal(new[] { "Level2" }, LevelsShown());
        Assert.Equal(new Vector3(2, 0, 0), Find("Vehicles").transform.position);
    }
}
