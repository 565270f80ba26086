using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// active is the vehicle being browsed, not the one chosen for play. Selection is saved only by
/// NavigationGarage.Play.
/// </summary>
public class GarageSystem : MonoBehaviour 
{
	// Upgrades System script reference.
	[Header("Script References")]
    public UpgradesSystem UpgradesSystem;

	public bl_CameraOrbit mainCamera;

	// All the vehicles and their prices.
	[Header("Vehicles & prices")]
	public GameObject[] vehicles;
	/// <summary>
	/// Index-aligned with vehicles.
	/// </summary>
	public int[] prices;

	// Currently active vehicle.
	[HideInInspector]
	public int active;

	// GUI tooltips.
	[Header("GUI elements")]
	public GameObject arrowLeft;
	public GameObject arrowRight;
	public Text coinsText;

	private void Start()
	{
		// Set global timer to normal.
		Time.timeScale = 1;

		// Set sound to normal.
		SoundSystem.SetSound ();

		// First-run setup unlocks vehicle 0 and applies default upgrades before SetFirstRun. An
		// exception earlier is swallowed and the setup repeats on the next start.
		try
		{
			// Test if the game is running for the first time.
			if (SaveSystem.IsFirstRun())
			{
				this.SetDefaultSettings();
                this.UpgradesSystem.SetDefault();
                this.UpgradesSystem.RefreshGUI();
                SaveSystem.SetFirstRun();
			}

		} catch{}
		this.ResetVehicles ();
	}

	// Sets the default game settings for first time game players.
	private void SetDefaultSettings()
	{
		SaveSystem.UnlockVehicle (0);
	}

	// Resets the visual appearance of vehicles.
	private void ResetVehicles()
	{
		// Only the active vehicle is shown. RefreshGUI runs once, for it, pointing the orbit
		// camera at it.
		int counter = 0;
		foreach (GameObject o in vehicles)
		{
			if (counter == active)
			{
				o.SetActive(true);
                this.RefreshGUI();
            }
			else
            {
                o.SetActive(false);
			}
			counter++;
		}
	}

	// Previous vehicle click.
	public void PreviousVehicle()
	{
		this.active--;
		// Clamps to 0. SetGuiArrows also hides the left arrow at this end.
		if (this.active <= 0) { this.active = 0; }
		this.ResetVehicles();
	}

	// Next vehicle click.
	public void NextVehicle()
	{
		this.active++;
		// Clamps to the last index, matching the hidden right arrow.
		if (this.active >= this.vehicles.Length - 1) { this.active = this.vehicles.Length - 1; }
		this.ResetVehicles();
	}

	// Sets the visual appearance of arrows.
	void SetGuiArrows()
	{
		if (this.active <= 0) { this.arrowLeft.SetActive(false); }
		else { this.arrowLeft.SetActive(true); }

		if (this.active >= this.vehicles.Length - 1) { this.arrowRight.SetActive(false); }
		else { this.arrowRight.SetActive(true); }
	}

	// Refreshes current amount of In-game currency.
	public void RefreshCoins()
	{
		this.coinsText.text = string.Empty + SaveSystem.GetCurrentPoints();
	}

	// Refreshes all GUI texts.
	public void RefreshGUI()
	{
		this.SetGuiArrows ();
        this.UpgradesSystem.RefreshGUI();
		this.RefreshCoins ();
        this.mainCamera.Target = this.vehicles[this.active].transform;
	}

	// Gets the currently active vehicle.
	public int GetCurrentlyActiveVehicle()
	{
		return this.active;
	}
}
