using UnityEngine;
using UnityEngine.SceneManagement;  // scene manager

public class NavigationGarage : MonoBehaviour
{
    public GarageSystem GarageSystem;

	public GameObject loadingScreen;

	private void Start()
	{
		this.loadingScreen.SetActive (false);

		// track garage opened analytic
		AndroidCaller.NativeCall.Call("garageopened");
	}

	private void Update()
	{
		// Escape goes back to the main menu, the same as the Back button.
		if (Input.GetKeyDown (KeyCode.Escape)) {
			this.Back ();
		}
	}

	// Displays loading screen and starts loading.
	private void ShowLoadingScreen()
	{
		this.loadingScreen.SetActive (true);
	}

	// Play button.
	public void Play()
	{
		// Play does nothing for a locked vehicle. Only an unlocked one is saved as selected before
		// level select loads.
		if (SaveSystem.IsVehicleUnlocked (this.GarageSystem.GetCurrentlyActiveVehicle()))
		{
			SaveSystem.SetSelectedVehicle (this.GarageSystem.GetCurrentlyActiveVehicle());

			this.ShowLoadingScreen();

			// Track garage and selection exit
			AndroidCaller.NativeCall.Call("garageclosed");

            SceneManager.LoadScene("LevelSelect");
        }
	}

	// Back button.
	public void Back()
	{
		this.ShowLoadingScreen();
		SceneManager.LoadScene("Menu");
	}
}
