using UnityEngine;
using UnityEngine.UI;

public class GameHUD : MonoBehaviour
{
    // Points GUI text
    public Text pointsValue;

    // Drift bonus text.
    public Text driftBonus;

    private void Start()
    {
        // Shows the saved total at scene start. Callers must call RefreshPoints after each
        // SaveSystem.AddPoints to keep it current.
        this.pointsValue.text = SaveSystem.GetCurrentPoints() + string.Empty;
        this.HideDriftBonus();
    }

    // Refresh points GUI.
    public void RefreshPoints()
    {
        this.pointsValue.text = SaveSystem.GetCurrentPoints() + string.Empty;
    }

    // Show Drift Bonus.
    public void ShowDriftBonus(int points)
    {
        driftBonus.gameObject.SetActive(true);
        driftBonus.text = "DRIFT BONUS +" + points;
    }

    // Hide Drift Bonus.
    public void HideDriftBonus()
    {
        driftBonus.gameObject.SetActive(false);
    }
}
