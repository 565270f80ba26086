using UnityEngine;

public class FinishTrigger : MonoBehaviour
{
    // Points for finishing the level.
    public int finish_level_points = 1000;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Same end-of-level branch as CheckpointController. The last index of
            // LevelSelection.levels selects the game-completed screen. Repeat triggers are
            // absorbed by the dialog guards in NavigationGame.
            if (SaveSystem.GetSelectedLevel() == LevelSelection.instance.levels.Length - 1) // if it is the last level
            {
                NavigationGame.instance.ShowGameCompletedScreen(finish_level_points);
            }
            else // if it is not the last level
            {
                NavigationGame.instance.ShowLevelCompletedScreen(finish_level_points);
            }
        }
    }
}
