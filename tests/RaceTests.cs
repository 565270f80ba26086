/*
 * Plays the race scene through the test host and checks level and terrain choice and vehicle setup
 * from saved stats and steering. It also covers checkpoints and the guiding arrow, completion
 * bonuses, crash rules, drift bonuses, pausing, leaving, the siren and the downloaded crash icon.
 * Tests seed the saved game, open a scene and send clicks, trigger entries, rolls, hits, drifts
 * and frames by name. They then read shown objects, texts, time scale, volume and saved points.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
    [Theory]
    [InlineData(3, 3, 1)]
    [InlineData(7, 0, 0)]
    public void SavedLevelAndItsTerrainAreShownAndOneOutOfRangeFallsBackToZero(int saved, int level, int terrain)
    {
        // Saved 3 of levels 0 to 3 shows Level3 and, with two terrains, Terrain1; saved 7 is out
        // of range, so Level0 and Terrain0 are shown and 0 is written back.
        SaveSystem.SetSelectedLevel(saved);
        Open("Scene");
        Assert.Equal(level, SaveSystem.GetSelectedLevel());
        for (int i = 0; i < 4; i++) { Assert.Equal(i == level, Shown("Level" + i)); }
        Assert.Equal(new[] { terrain == 0, terrain == 1 }, new[] { Shown("Terrain0"), Shown("Terrain1") });

        // Level 3 of four on three terrains falls to the last one.
        LevelSelection.instance.terrains = [.. LevelSelection.instance.terrains, new GameObject("Terrain2")];
        // Running the selection again after adding a third terrain moves level 3 onto Terrain2,
        // while level 0 keeps Terrain0.
        LevelSelection.instance.SelectLevel();
        Assert.Equal(level == 3, Shown("Terrain2"));
    }

    [Theory]
    [InlineData(1, true, false)]
    [InlineData(0, false, false)]
    [InlineData(2, false, true)]
    public void SelectedVehicleIsSetUpAndPlacedOnTheStart(int steering, bool accelerometer, bool wheel)
    {
        SaveSystem.SetSelectedVehicle(1);
        SaveSystem.SetSelectedLevel(1);
        // The Garage is opened first so the first-run default stats exist; the steering preference
        // is set afterwards, before the race loads.
        Open("Garage");
        PlayerPrefs.SetInt("Steering", steering);
        Open("Scene");

        GameObject car = Find("Sports");
        Assert.Equal(new[] { false, true, false }, new[] { Shown("Police"), Shown("Sports"), Shown("Truck") });
        Assert.Same(car.transform, Find("Camera").GetComponent<RCCCarCamera>().playerCar);
        Assert.Same(car.transform.Find("Arrow"), CheckpointController.instance.arrow);
        RCCCarControllerV2 physics = car.GetComponent<RCCCarControllerV2>();
        // These are vehicle 1's default speed of 240 with its default torque and brake. Steering 0
        // uses neither the accelerometer nor the wheel, 1 uses the accelerometer and 2 the wheel.
        Assert.Equal(new[] { 240f, 2200f, 2500f }, new[] { physics.maxspeed, physics.engineTorque, physics.brake });
        Assert.Equal(new[] { accelerometer, wheel }, new[] { physics.useAccelerometerForSteer, physics.steeringWheelControl });
        Transform start = Find("Level1").transform.Find("Start");
        Assert.Equal(start.position, car.transform.position);
        Assert.False(start.GetComponent<Renderer>().enabled);
    }

    [Fact]
    public void OnlyThePlayerInTheExpectedCheckpointShowsTheNext()
    {
        // Checkpoint2 is left hidden in the editor before play.
        Open("Menu");
        // Building without running lets the checkpoint be hidden before the first frame starts the
        // controller.
        Scenes.Build("Scene");
        Find("Checkpoint2").SetActive(false);
        Host.Run("frames 1");
        GameObject first = Find("Checkpoint1");
        GameObject second = Find("Checkpoint2");
        Assert.Equal(new[] { true, false, false }, new[] { first.activeSelf, second.activeSelf, Find("Checkpoint3").activeSelf });

        // The player entering a checkpoint that is not the expected one changes nothing, and
        // neither does a non-player collider entering the expected one.
        Host.Run("enter Checkpoint2");
        GameObject rival = new GameObject("Rival");
        first.SendMessage("OnTriggerEnter", rival.AddComponent<Collider>());
        Assert.Equal(new[] { true, false }, new[] { first.activeSelf, second.activeSelf });

        Host.Run("enter Checkpoint1");
        Assert.Equal(new[] { false, true }, new[] { first.activeSelf, second.activeSelf });
    }

    [Fact]
    public void ArrowTurnsTowardsTheNextCheckpointAtMostSmoothRadiansASecond()
    {
        Open("Scene");
        Transform arrow = CheckpointController.instance.arrow;
        // After one frame the arrow has turned 2 radians a second for one frame step, shown in
        // degrees; 30 more frames bring it to 45 degrees.
        Assert.Equal(2 * Time.frameStep * 180 / MathF.PI, arrow.eulerAngles.y, 3);
        Host.Run("frames 30");
        Assert.Equal(45, arrow.eulerAngles.y, 3);
    }

    [Fact]
    public void LastCheckpointOfTheLastLevelCompletesTheGameWithItsBonus()
    {
        SaveSystem.SetSelectedLevel(3);
        Open("Scene");
        // On level 3, the last, passing all three checkpoints in order ends the game and adds its
        // 500 point bonus.
        for (int i = 1; i <= 3; i++) { Host.Run("enter Checkpoint" + i); }
        Assert.True(Shown("GameCompletedDialog"));
        Assert.Equal(500, SaveSystem.GetCurrentPoints());
    }

    [Fact]
    public void FinishLineCompletesTheLevelOnce()
    {
        SaveSystem.SetSelectedLevel(1);
        Open("Scene");
        Host.Run("enter Finish");
        Assert.True(Shown("LevelCompletedDialog"));
        Assert.Equal("1000  POINTS", Text("LevelBonusText"));
        // The completion dialog slows time to 0.1 and mutes audio, and LevelReach records 2, the
        // next level.
        Assert.Equal(new[] { 0.1f, 0f }, new[] { Time.timeScale, AudioListener.volume });
        Assert.True(SaveSystem.IsLevelCompleted(1));
        Assert.Equal(2, PlayerPrefs.GetInt("LevelReach", 0));

        // A repeat while the dialog is open, then a replay, add nothing.
        Host.Run("enter Finish");
        Assert.Equal(1000, SaveSystem.GetCurrentPoints());
        Assert.Equal("1000  POINTS", Text("LevelBonusText"));
        // After a restart the level is already completed, so finishing again pays nothing and
        // leaves the bonus text empty.
        Host.Run("click Navigation ClickRestartGame");
        Host.Run("enter Finish");
        Assert.Equal(1000, SaveSystem.GetCurrentPoints());
        Assert.Equal(string.Empty, Text("LevelBonusText"));
    }

    [Theory]
    [InlineData("roll 90", true)]
    [InlineData("roll 270", true)]
    [InlineData("roll 30", false)]
    [InlineData("hit tree", true)]
    [InlineData("hit rock", true)]
    [InlineData("hit fence", false)]
    public void RollingOverOrHittingATreeOrRockCrashes(string crashEvent, bool crashed)
    {
        Open("Scene");
        // Rolls of 90 and 270 crash and 30 does not; trees and rocks crash but a fence does not. A
        // crash shows the dialog, sets time to 0.1 and mutes sound.
        Host.Run(crashEvent);
        Assert.Equal(crashed, Shown("CrashDialog"));
        Assert.Equal(crashed ? 0.1f : 1f, Time.timeScale);
        Assert.Equal(crashed ? 0f : 1f, AudioListener.volume);
    }

    [Theory]
    [InlineData(0, true)]
    [InlineData(2, false)]
    public void WaterCrashesUnlessTheLevelIgnoresIt(int level, bool crashed)
    {
        SaveSystem.SetSelectedLevel(level);
        Open("Scene");
        // Level 2 ignores water; on level 0 the crash also clears the camera's player car.
        Host.Run("enter Water");
        Assert.Equal(crashed, Shown("CrashDialog"));
        Assert.Equal(crashed, Find("Camera").GetComponent<RCCCarCamera>().playerCar is null);
    }

    [Fact]
    public void DriftBonusOncePerBurnAtOrOverTheThreshold()
    {
        Open("Scene");
        // 79 is under the threshold of 80. 80 pays 250 once, and 120 in the same drift adds
        // nothing until drift off re-arms it.
        Host.Run("drift 79");
        Assert.Equal(0, SaveSystem.GetCurrentPoints());
        Host.Run("drift 80");
        Assert.Equal(250, SaveSystem.GetCurrentPoints());
        Host.Run("drift 120");
        Assert.Equal(250, SaveSystem.GetCurrentPoints());
        Assert.True(Shown("DriftBonusText"));
        Assert.Equal("DRIFT BONUS +250", Text("DriftBonusText"));
        Assert.Equal("250", Text("PointsText"));

        Host.Run("drift off");
        Assert.False(Shown("DriftBonusText"));
        Host.Run("drift 90");
        Assert.Equal(500, SaveSystem.GetCurrentPoints());
    }

    [Fact]
    public void EscapePausesUnlessADialogIsOpenAndResumeRestores()
    {
        Open("Scene");
        // Pausing slows time to 0.01, not the 0.1 used by the race dialogs, and resuming restores
        // time and volume to 1.
        Host.Run("key Escape");
        Assert.True(Shown("PauseDialog"));
        Assert.Equal(new[] { 0.01f, 0f }, new[] { Time.timeScale, AudioListener.volume });
        Host.Run("click Navigation ClickResumeGame");
        Assert.False(Shown("PauseDialog"));
        Assert.Equal(new[] { 1f, 1f }, new[] { Time.timeScale, AudioListener.volume });

        // With the crash dialog open, Escape must not open the pause dialog on top of it.
        Host.Run("hit tree");
        Host.Run("key Escape");
        Assert.False(Shown("PauseDialog"));
    }

    [Theory]
    [InlineData("ClickMainMenu", "Menu", 1)]
    [InlineData("ClickNextLevel", "Scene", 2)]
    public void LeavingARaceShowsLoadingAndLoadsTheScene(string button, string scene, int level)
    {
        SaveSystem.SetSelectedLevel(1);
        Open("Scene");
        GameObject loading = Find("LoadingScreen");
        Host.Run("click Navigation " + button);
        Assert.True(loading.activeSelf);
        // Unity's overloaded == reports a destroyed object as null, so this shows the loading
        // screen went away with the scene load.
        Assert.True(loading == null);
        Assert.Equal(scene, Host.scene);
        // Main menu keeps the saved level at 1, while Next Level saves 2 and reloads the race
        // scene.
        Assert.Equal(level, SaveSystem.GetSelectedLevel());
        Assert.Contains("android: nativeCall gamebreak", this.output.ToString());
    }

    [Fact]
    public void SirenButtonBlinksThePoliceLightsWithTheSiren()
    {
        Open("Scene");
        GameObject light1 = Find("Light1");
        GameObject light2 = Find("Light2");
        AudioSource siren = Find("SirenButton").GetComponent<AudioSource>();
        Host.Run("click SirenButton ClickSwitchLights");
        Assert.True(siren.isPlaying);
        // The lights swap every 10 frames: Light1 after 9, Light2 at the 10th, Light1 again by the
        // 21st.
        Host.Run("frames 9");
        Assert.Equal(new[] { true, false }, new[] { light1.activeSelf, light2.activeSelf });
        Host.Run("frames 1");
        Assert.Equal(new[] { false, true }, new[] { light1.activeSelf, light2.activeSelf });
        Host.Run("frames 11");
        Assert.Equal(new[] { true, false }, new[] { light1.activeSelf, light2.activeSelf });

        Host.Run("click SirenButton ClickSwitchLights");
        Assert.False(siren.isPlaying);
        Assert.Equal(new[] { false, false }, new[] { light1.activeSelf, light2.activeSelf });
    }

    [Theory]
    [InlineData("racer_crash.png", true)]
    [InlineData("narrow_crash.png", false)]
    [InlineData(null, false)]
    public void CrashIconShowsADownloadedImageWiderThanTwentyPixels(string file, bool shown)
    {
        // Each file is served on the racer icon path; with no file the server answers 404 and the
        // icon stays hidden, as it does for the narrow image.
        if (file != null) { served["/houseicons/racer_crash.png"] = File.ReadAllBytes(file); }
        Open("Scene");
        GameObject icon = Find("CrashIconImage");
        Assert.Equal(shown, icon.activeSelf);
        Assert.Equal(shown ? 64 : 0, icon.GetComponent<UnityEngine.UI.Image>().sprite?.texture.width ?? 0);
        // The icon's click is reported to Android whether or not an image was shown.
        Host.Run("click CrashIcon Click");
        Assert.Contains("android: nativeCall crashiconclick", this.output.ToString());
    }
}
