using UnityEngine;

public class DriftBonus : MonoBehaviour
{
    public RCCCarControllerV2 CarController;
    public GameHUD GameHUD;

    // What is the speed threshold for bonuses.
    public int speed_threshold;

    // Detect if bonus is already added.
    bool allow_bonus = true;

    // How many bonus point for one drift.
    public int bonus_points;

    /// <summary>
    /// Awards bonus_points once per drift. allow_bonus drops on award and re-arms only when
    /// tireBurn ends, which also clears the HUD text. Burning below speed_threshold earns nothing.
    /// </summary>
    private void Update()
    {
        if (allow_bonus)
        {
            if (CarController.tireBurn && CarController.speed >= speed_threshold)
            {
                allow_bonus = false;

                AddPoints();
                this.GameHUD.ShowDriftBonus(this.bonus_points);
            }
        }
        else if (!CarController.tireBurn)
        {
            allow_bonus = true;
            this.GameHUD.HideDriftBonus();
        }
    }

    // Add bonus points to the current player.
    private void AddPoints()
    {
        SaveSystem.AddPoints(bonus_points, false);
        this.GameHUD.RefreshPoints();
    }
}
