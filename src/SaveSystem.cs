using UnityEngine;

/// <summary>
/// The saved game, kept in PlayerPrefs: first run, unlocked vehicles, selections, points, level
/// progress, vehicle stats and the steering mode.
/// </summary>
public static class SaveSystem
{
    // Test if the game is running for the first time.
    public static bool IsFirstRun()
    {
        return PlayerPrefs.GetInt("FirstRun", 1) == 1;
    }

    // Marks the first run as done.
    public static void SetFirstRun()
    {
        PlayerPrefs.SetInt("FirstRun", 0);
    }

    // Unlock a vehicle.
    public static void UnlockVehicle(int vehicle)
    {
        PlayerPrefs.SetInt("VehicleUnlocked" + vehicle, 1);
    }

    // Test if a vehicle is unlocked.
    public static bool IsVehicleUnlocked(int vehicle)
    {
        return PlayerPrefs.GetInt("VehicleUnlocked" + vehicle, 0) == 1;
    }

    // Selected vehicle.
    public static int GetSelectedVehicle()
    {
        return PlayerPrefs.GetInt("SelectedVehicle", 0);
    }

    public static void SetSelectedVehicle(int vehicle)
    {
        PlayerPrefs.SetInt("SelectedVehicle", vehicle);
    }

    // Selected level.
    public static int GetSelectedLevel()
    {
        return PlayerPrefs.GetInt("SelectedLevel", 0);
    }

    public static void SetSelectedLevel(int level)
    {
        PlayerPrefs.SetInt("SelectedLevel", level);
    }

    // Add points to the cumulative. Every caller passes false for the flag, and nothing here
    // depends on it.
    public static void AddPoints(int points, bool flag)
    {
        PlayerPrefs.SetInt("Points", GetCurrentPoints() + points);
    }

    // Cumulative points.
    public static int GetCurrentPoints()
    {
        return PlayerPrefs.GetInt("Points", 0);
    }

    // Level completion.
    public static bool IsLevelCompleted(int level)
    {
        return PlayerPrefs.GetInt("LevelCompleted" + level, 0) == 1;
    }

    public static void SetLevelCompleted(int level)
    {
        PlayerPrefs.SetInt("LevelCompleted" + level, 1);
    }

    // Saves the level after the selected one as reached, if it is further than the saved one.
    public static void SetCurrentLevelReach()
    {
        int reach = GetSelectedLevel() + 1;
        if (reach > PlayerPrefs.GetInt("LevelReach", 0))
        {
            PlayerPrefs.SetInt("LevelReach", reach);
        }
    }

    // Vehicle stats: "speed", "power" and "brakes".
    public static int GetCharacteristic(int vehicle, string characteristic)
    {
        return PlayerPrefs.GetInt("Vehicle" + vehicle + characteristic, 0);
    }

    public static void SetCharacteristic(int vehicle, string characteristic, int value)
    {
        PlayerPrefs.SetInt("Vehicle" + vehicle + characteristic, value);
    }

    // Steering mode: 1 accelerometer, 0 buttons, other values the wheel.
    public static int GetSteering()
    {
        return PlayerPrefs.GetInt("Steering", 0);
    }
}
