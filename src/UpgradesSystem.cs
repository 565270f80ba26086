using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Vehicle stats in the garage. The default arrays are index-aligned with GarageSystem.vehicles.
/// </summary>
public class UpgradesSystem : MonoBehaviour
{
    // Garage System script reference.
    [Header("Script References")]
    public GarageSystem GarageSystem;

    // Default stats of each vehicle.
    [Header("Default stats")]
    public int[] speed;
    public int[] power;
    public int[] brakes;

    // Stats GUI texts.
    [Header("GUI elements")]
    public Text speedText;
    public Text powerText;
    public Text brakesText;

    // Saves the default stats of every vehicle.
    public void SetDefault()
    {
        for (int i = 0; i < this.GarageSystem.vehicles.Length; i++)
        {
            SaveSystem.SetCharacteristic(i, "speed", this.speed[i]);
            SaveSystem.SetCharacteristic(i, "power", this.power[i]);
            SaveSystem.SetCharacteristic(i, "brakes", this.brakes[i]);
        }
    }

    // Shows the saved stats of the browsed vehicle.
    public void RefreshGUI()
    {
        int vehicle = this.GarageSystem.GetCurrentlyActiveVehicle();
        this.speedText.text = SaveSystem.GetCharacteristic(vehicle, "speed") + string.Empty;
        this.powerText.text = SaveSystem.GetCharacteristic(vehicle, "power") + string.Empty;
        this.brakesText.text = SaveSystem.GetCharacteristic(vehicle, "brakes") + string.Empty;
    }
}
