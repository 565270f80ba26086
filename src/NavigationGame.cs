using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Dialog indices used here: 0 pause, 1 crash, 2 level completed, 3 game completed.
/// </summary>
public class NavigationGame : MonoBehaviour
{
    public Dialogs Dialogs;  // dialogs controller

    public GameObject loadingScreen;

    [Header("Bonus points for completion")]
    public Text bonusPointsForLevelCompletion;
    public Text bonusPointsForGameCompletion;

    // Control static access to the class.
    [HideInInspector]
    public static NavigationGame instance { get; private set; }

    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;
    }

    void Start()
    {
        SoundSystem.SetSound();
        // Time.timeScale survives scene loads, so the slowdown left by a pause or end dialog is
        // undone here.
        Time.timeScale = 1;

        this.loadingScreen.SetActive(false);
    }

    void Update()
    {
        // Pause if press escape button.
        if (Input.GetKeyDown(KeyCode.Escape) && !this.Dialogs.IsShowing())
        {
            ClickPause(0);
        }
    }

    // Displays loading screen and starts loading.
    void ShowLoadingScreen()
    {
        this.loadingScreen.SetActive(true);
    }

    // Exit game'n'go loading Main menu.
    public void ClickMainMenu()
    {
        ShowLoadingScreen();

        // Track game break.
        AndroidCaller.NativeCall.Call("gamebreak");

        SceneManager.LoadScene("Menu");
    }

    // Pause click.
    public void ClickPause(int dialog)
    {
        SoundSystem.DisableSound();
        // Time is slowed to 1% rather than stopped. ClickResumeGame restores it to 1.
        Time.timeScale = 0.01f;

        this.Dialogs.ShowDialog(dialog);
    }

    // Resume click.
    public void ClickResumeGame()
    {
        this.Dialogs.CloseLastDialog();
        SoundSystem.EnableSound();
        Time.timeScale = 1;
    }

    // Restart level click.
    public void ClickRestartGame()
    {
        ShowLoadingScreen();

        // Track game break.
        AndroidCaller.NativeCall.Call("gamebreak");

        SceneManager.LoadScene("Scene");
    }

    // Navigate to the next level.
    public void ClickNextLevel()
    {
        ShowLoadingScreen();

        // Increments the saved index before reloading. LevelSelection resets an index past the
        // last level to 0.
        SaveSystem.SetSelectedLevel(SaveSystem.GetSelectedLevel() + 1);

        // Track game break.
        AndroidCaller.NativeCall.Call("gamebreak");

        SceneManager.LoadScene("Scene");
    }

    // Show crash screen.
    public void ShowCrashedScreen()
    {
        SoundSystem.DisableSound();
        // Time runs at 10% behind the crash dialog, so the scene keeps moving slowly underneath.
        Time.timeScale = 0.1f;

        this.Dialogs.ShowDialog(1);
    }

    // Show level completed screen.
    public void ShowLevelCompletedScreen(int points)
    {
        // While this dialog is already open, repeated finish calls neither add points again nor
        // reopen it.
        if (!this.Dialogs.IsDialogShowing(2))
        {
            // Points and progress are granted only on the first completion of a level. Replays
            // show an empty bonus text.
            if (!SaveSystem.IsLevelCompleted(SaveSystem.GetSelectedLevel()))
            {
                // Add bonus points to cumulative
                SaveSystem.AddPoints (points, false);

                // Show bonus points for this level
                this.bonusPointsForLevelCompletion.text = points + "  POINTS";

                // Save progress.
                SaveSystem.SetLevelCompleted (SaveSystem.GetSelectedLevel ());
                SaveSystem.SetCurrentLevelReach ();
            }
            else
            {
                this.bonusPointsForLevelCompletion.text = string.Empty;
            }

            SoundSystem.DisableSound ();
            Time.timeScale = 0.1f;
            this.Dialogs.ShowDialog (2);
        }
    }

    // Show game completed screen.
    public void ShowGameCompletedScreen(int points)
    {
        if (!this.Dialogs.IsDialogShowing(3))
        {
            // Mirrors level completion, except SetCurrentLevelReach is not called for the final
            // level.
            if (!SaveSystem.IsLevelCompleted(SaveSystem.GetSelectedLevel()))
            {
                // Add bonus points to cumulative
                SaveSystem.AddPoints (points, false);

                // Show bonus points for this level
                this.bonusPointsForGameCompletion.text = points + "  POINTS";

                // Save progress.
                SaveSystem.SetLevelCompleted (SaveSystem.GetSelectedLevel ());
            }
            else
            {
                this.bonusPointsForGameCompletion.text = string.Empty;
            }

            SoundSystem.DisableSound ();
            Time.timeScale = 0.1f;
            this.Dialogs.ShowDialog (3);
        }
    }
}
