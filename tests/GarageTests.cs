/*
 * Drives the Garage scene through the test host and checks the saved game it leaves behind. Each
 * test opens the scene and clicks Garage or Navigation handlers or presses keys by name. It then
 * reads which objects are shown, their texts, the orbit camera's target, the current scene and the
 * printed Android native calls.
 */
using UnityEngine;
using Xunit;

public class GarageTests : SceneTest
{
    [Fact]
    public void FirstRunUnlocksVehicleZeroAndSavesDefaultStatsOnce()
    {
        Open("Garage");
        Assert.True(SaveSystem.IsVehicleUnlocked(0));
        Assert.False(SaveSystem.IsVehicleUnlocked(1));
        Assert.Equal(240, SaveSystem.GetCharacteristic(1, "speed"));

        // Re-opening must keep 300, so the first-run defaults (240 for vehicle 1) are not written
        // again on the second open.
        SaveSystem.SetCharacteristic(1, "speed", 300);
        Open("Garage");
        Assert.Equal(300, SaveSystem.GetCharacteristic(1, "speed"));
    }

    [Fact]
    public void BrowsingShowsOneVehicleAndClampsAtBothEnds()
    {
        SaveSystem.AddPoints(700, false);
        Open("Garage");
        // Three clicks from vehicle 0 would pass the last index 2, so the third is clamped: the
        // Truck stays shown and only the left arrow remains.
        for (int i = 0; i < 3; i++) { Host.Run("click Garage NextVehicle"); }
        Assert.Equal(new[] { false, false, true }, new[] { Shown("Police"), Shown("Sports"), Shown("Truck") });
        Assert.Equal(new[] { true, false }, new[] { Shown("ArrowLeft"), Shown("ArrowRight") });
        Assert.Equal("140", Text("SpeedText"));
        Assert.Equal("700", Text("CoinsText"));
        Assert.Same(Find("Truck").transform, Find("OrbitCamera").GetComponent<bl_CameraOrbit>().Target);

        for (int i = 0; i < 3; i++) { Host.Run("click Garage PreviousVehicle"); }
        Assert.Equal(new[] { true, false, false }, new[] { Shown("Police"), Shown("Sports"), Shown("Truck") });
        Assert.Equal(new[] { false, true }, new[] { Shown("ArrowLeft"), Shown("ArrowRight") });
    }

    [Fact]
    public void PlaySavesAnUnlockedVehicleAndOpensLevelSelectButNotALockedOne()
    {
        SaveSystem.UnlockVehicle(1);
        Open("Garage");
        GameObject loading = Find("LoadingScreen");
        // Vehicle 2 is still locked, so Play must neither show the loading screen nor leave the
        // Garage.
        Host.Run("click Garage NextVehicle");
        Host.Run("click Garage NextVehicle");
        Host.Run("click Navigation Play");
        Assert.Equal("Garage", Host.scene);
        Assert.False(loading.activeSelf);

        // Back on the unlocked vehicle 1, Play saves it as selected before LevelSelect loads.
        Host.Run("click Garage PreviousVehicle");
        Host.Run("click Navigation Play");
        Assert.Equal(1, SaveSystem.GetSelectedVehicle());
        Assert.True(loading.activeSelf);
        Assert.Contains("android: nativeCall garageclosed", this.output.ToString());
        Assert.Equal("LevelSelect", Host.scene);
    }

    [Fact]
    public void EscapeGoesBackToTheMenu()
    {
        Open("Garage");
        Assert.Contains("android: nativeCall garageopened", this.output.ToString());
        GameObject loading = Find("LoadingScreen");
        Host.Run("key Escape");
        Assert.True(loading.activeSelf);
        Assert.Equal("Menu", Host.scene);
    }
}
