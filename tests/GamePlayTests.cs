/*
 * Drives the GamePlay scene with commands in the host's syntax and checks what is shown, the timer
 * text, saved prefs and printed lines: level setup, the countdown to game over, pausing with an
 * ad, restart, home and next, checkpoints, completion and its pay, the fail zone, nitro, and the
 * water and sensor triggers. Time passes in 0.02 s frames, so "wait 1" is 50 frames. Static flags
 * such as cameraFar.isFar and waterParticleScript.inWater survive a scene load, so tests that read
 * them set them first.
 */
using System.Linq;
using EVP;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class GamePlayTests : GameTest
{
    static int Cash => PlayerPrefs.GetInt("Cash");

    [Fact]
    public void LevelSetupActivatesTheLevelAndTheSelectedBikeAtItsStart()
    {
        // Car 2 is expected to show as Bike3, and level 3 starts at "1 : 40" where level 1 starts
        // at "1 : 20".
        LoadLevel(3, car: 2);
        Do("wait 0.02");
        Assert.True(Shown("Level3"));
        Assert.False(Shown("Level1"));
        Assert.Equal("Level 3", TextOf("LevelText"));
        Assert.Equal("1 : 40", TextOf("TimeText"));
        var game = Object.FindObjectOfType<gamePlayScript>();
        var start = Find("StartPoint3").transform;
        // All four bikes are moved to StartPoint3, hidden ones too; only Bike3 is shown.
        Assert.All(new[] { game.Bike1, game.Bike2, game.Bike3, game.Bike4 }, b =>
            Assert.Equal((start.position, start.rotation), (b.transform.position, b.transform.rotation)));
        Assert.Equal(new[] { "Bike3" }, new[] { "Bike1", "Bike2", "Bike3", "Bike4" }.Where(Shown));
        var camera = Get<BikeCamera>("MainCamera");
        Assert.Same(Find("Bike3").transform, camera.target);
        Assert.Equal("Rider3", camera.BikerMan.name);
    }

    [Fact]
    public void TimerWaitsForOkThenCountsDownToGameOverOnce()
    {
        LoadLevel(1);
        // The clock does not run before OK is clicked: it still reads 1 : 20 after a second.
        Do("wait 1");
        Assert.True(Shown("ObjectiveDialougeBox"));
        Assert.False(Shown("PauseButton"));
        Assert.Equal("1 : 20", TextOf("TimeText"));
        // 80 - 4.9 = 75.1 s left shows as 1 : 15; 70 s more leaves 5.1 s, "0 : 05", and 5.2 s more
        // passes zero.
        Do("click OKObjectiveDialouge", "wait 4.9");
        Assert.True(Shown("PauseButton"));
        Assert.Equal("1 : 15", TextOf("TimeText"));
        Do("wait 70");
        Assert.Equal("0 : 05", TextOf("TimeText"));
        Do("wait 5.2");
        Assert.True(Shown("FailImg"));
        Assert.False(Shown("PauseButton"));
        // After failing, reaching Finish does not complete the level, and Fail and the ad come
        // only once.
        Do("touch Bike1 Finish");
        Assert.False(Shown("CompImg"));
        Do("wait 1.8");
        Assert.True(Shown("GameFailDialouge"));
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(1, Printed("Fail"));
        Assert.Equal(1, Printed("AdMob: interstitial shown"));
    }

    [Fact]
    public void PauseStopsTimeWithAnAdAndResumeGoesOn()
    {
        Advertisement.isInitialized = true;
        PlayLevel(1);
        Do("wait 1", "click PauseButtonClicked");
        Assert.True(Shown("PauseDialougeBox"));
        Assert.Equal(1, Printed("Unity Ads: ad shown"));
        Do("wait 2");
        // One second of play leaves 1 : 19, which two paused seconds do not change; two seconds
        // after resuming give 1 : 17.
        Assert.Equal("1 : 19", TextOf("TimeText"));
        Do("click ResumeButtonClicked", "wait 2");
        Assert.False(Shown("PauseDialougeBox"));
        Assert.True(Shown("PauseButton"));
        Assert.Equal("1 : 17", TextOf("TimeText"));
    }

    [Fact]
    public void RestartReloadsGamePlayAndHomeLoadsStart()
    {
        PlayLevel(2);
        Do("wait 1", "click RestartButtonClicked", "wait 0.02");
        // Restart reloads GamePlay, build index 1, with the level 2 clock fresh at 1 : 40.
        Assert.Equal(1, Application.loadedLevel);
        Assert.True(Shown("ObjectiveDialougeBox"));
        Assert.Equal("1 : 40", TextOf("TimeText"));
        Do("click HomeButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
        Assert.True(Shown("MainMenuScene"));
    }

    [Fact]
    public void CheckpointsArePassedInOrderUpToTheFinalPoint()
    {
        PlayLevel(1);
        var look = Get<SmoothLookAt>("MainCamera");
        Assert.Equal("CheckPoint1", look.target.name);
        Assert.False(Shown("CheckPoint2"));
        Do("touch Bike1 CheckPoint1");
        Assert.False(Shown("CheckPoint1"));
        Assert.True(Shown("CheckPoint2"));
        Assert.Equal("CheckPoint2", look.target.name);
        Do("touch Bike1 CheckPoint2");
        Assert.Equal("FinalPoint", look.target.name);
        Do("touch Bike1 FinalPoint");
        // The camera follows each next point and is left with no target after FinalPoint.
        Assert.Null(look.target);
        Assert.True(Shown("CompImg"));
    }

    [Fact]
    public void CompletingALevelPaysAndUnlocksTheNext()
    {
        PlayerPrefs.SetInt("Cash", 200);
        PlayLevel(1);
        // 79 of level 1's 80 s leave time on the clock, so Finish completes; 200 cash becomes
        // 1200, a pay of 1000.
        Do("wait 79", "touch Bike1 Finish");
        Assert.True(Shown("CompImg"));
        Assert.False(Shown("PauseButton"));
        Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
        Do("wait 0.8");
        Assert.True(Shown("pleaseWait"));
        Assert.False(Shown("CompImg"));
        Do("wait 1");
        Assert.True(Shown("GameCompleteDialouge"));
        Assert.Equal(1, Printed("AdMob: interstitial shown"));
        Assert.Equal(1200, Cash);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(0, Printed("Fail"));
    }

    [Fact]
    public void ReplayingAnOlderLevelUnlocksNothingAndKeepsTheUnlockedLevels()
    {
        // Level 2 is already unlocked, so finishing level 1 leaves totalLevels at 2.
        PlayerPrefs.SetInt("totalLevels", 2);
        PlayLevel(1);
        Do("touch Bike1 Finish", "wait 2", "click HomeButtonClicked");
        Assert.Equal(2, PlayerPrefs.GetInt("totalLevels"));
        OpenLevelScreen();
        Assert.Equal(new[] { 1, 2 }, Unlocked());
    }

    [Fact]
    public void NextPlaysTheNextLevelAndLeavesAfterTheLast()
    {
        PlayLevel(9);
        // From level 9, Next saves CurrentLevel 10 and reloads GamePlay; from level 10 it goes
        // back to Start, index 0.
        Do("click NextButtonClicked");
        Assert.Equal(10, PlayerPrefs.GetInt("CurrentLevel"));
        Assert.Equal(1, Application.loadedLevel);
        Assert.Equal("Level 10", TextOf("LevelText"));
        PlayLevel(10);
        Do("click NextButtonClicked");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FailZoneStopsCameraAndInputAndFails()
    {
        PlayLevel(1);
        Do("touch Bike1 FailZone");
        Assert.False(Get<VehicleCameraController>("MainCamera").enabled);
        Assert.False(Get<VehicleStandardInput>("vehicleManager").enabled);
        Assert.True(Shown("FailImg"));
        Do("wait 1.8");
        Assert.True(Shown("GameFailDialouge"));
    }

    [Fact]
    public void NitroWidensTheViewWhileHeld()
    {
        // isFar is static and outlives scene loads, so it is reset before the scene loads.
        cameraFar.isFar = false;
        PlayLevel(1);
        Assert.False(Shown("burner") || Shown("burner1"));
        var camera = Get<Camera>("MainCamera");
        var light = Get<Light>("light11");
        Do("click PointerDown", "wait 1");
        // Held for a second, the view reaches about 100 and the light rises above 2; two seconds
        // after release they are back near 60 and at 1.
        Assert.InRange(camera.fieldOfView, 99, 101);
        Assert.True(light.intensity > 2);
        Do("click PointerUp", "wait 2");
        Assert.InRange(camera.fieldOfView, 59.4f, 60.1f);
        Assert.Equal(1, light.intensity);
    }

    [Fact]
    public void WaterFlagFollowsTheWaterZone()
    {
        // Set true first to show that the flag is cleared when the scene starts.
        waterParticleScript.inWater = true;
        PlayLevel(1);
        Assert.False(waterParticleScript.inWater);
        Do("touch Bike1 Front");
        Assert.False(waterParticleScript.inWater);
        Do("touch Bike1 Water");
        Assert.True(waterParticleScript.inWater);
        Do("leave Bike1 Water");
        Assert.False(waterParticleScript.inWater);
    }

    [Fact]
    public void SensorLogsFrontAndBack()
    {
        PlayLevel(1);
        // Water prints neither line; Front and Back each print once.
        Do("touch Bike1 Front", "touch Bike1 Back", "touch Bike1 Water");
        Assert.Equal(1, Printed("inFront"));
        Assert.Equal(1, Printed("inBack"));
    }
}
