using UnityEngine;

/// <summary>
/// Level checkpoints are the direct children of this object, in hierarchy order. Only the one at
/// index counter is active and can be triggered.
/// </summary>
public class CheckpointController : MonoBehaviour
{
    // All checkpoints of the level.
    private GameObject[] checkpoints;

    // Bonus points for reaching the last checkpoint.
    public int finish_level_bonus;

    // Indicator towards the next available checkpoint
    [HideInInspector]
    public Transform arrow;

    /// <summary>
    /// Index of the checkpoint the player must reach next. It equals the checkpoint count once the
    /// last one has been passed.
    /// </summary>
    [HideInInspector]
    public int counter = 0;

    // How smooth is the rotation of the indicator.
    float smooth = 2.0f;

    // Control static access to the class.
    public static CheckpointController instance { get; private set; }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;

        this.GetCheckpoints();
        this.SetCheckpoints();
    }

    public static CheckpointController GetInstance()
    {
        return instance;
    }

    private void Update()
    {
        // Do nothing if there are no checkpoints.
        if (checkpoints.Length <= 0) { return; }

        // Update the indicator towards the next checkpoint.
        if(arrow != null && counter < checkpoints.Length)
        {
            // Turns the arrow at most smooth radians per second towards the next checkpoint, so it
            // swings rather than snaps.
            Vector3 direction = Vector3.RotateTowards(arrow.forward, checkpoints[counter].transform.position - arrow.position, this.smooth * Time.deltaTime, 0);
            arrow.rotation = Quaternion.LookRotation(direction);
        }

    }

    // Gets all checkpoints.
    void GetCheckpoints()
    {
        checkpoints = this.GetFirstChildren(this.transform);
    }

    // Gets first children
    GameObject[] GetFirstChildren(Transform parent)
    {
        // GetComponentsInChildren(true) includes the parent itself, inactive objects and all deeper
        // descendants, so the parent check keeps only direct children. childCount sizes the array
        // to exactly that number.
        Transform[] children = parent.GetComponentsInChildren<Transform>(true);
        GameObject[] firstChildren = new GameObject[parent.childCount];
        int count = 0;

        foreach (Transform child in children)
        {
            if (child.parent == parent)
            {
                firstChildren[count] = child.gameObject;
                count++;
            }
        }

        return firstChildren;
    } 

    // Hides all checkpoints and shows the first.
    void SetCheckpoints()
    {
        // This local counter is separate from the field, which stays at 0 here.
        int counter = 0;
        foreach (GameObject o in checkpoints)
        {
            if (counter == 0)
            {
                o.SetActive(true);
            }
            else
            {
                o.SetActive(false);
            }
            counter++;
        }
    }

    // Check if the gameObject passed is the active checkpoint.
    public bool CheckCheckpoint(GameObject o)
    {
        if (o == checkpoints[this.counter])
        {
            return true;
        }
        return false;
    }

    // Set the next checkpoint.
    public void NextCheckpoint(GameObject o)
    {
        o.SetActive(false);
        // Passing the last checkpoint ends the level with finish_level_bonus. The final index of
        // LevelSelection.levels picks the game-completed screen.
        this.counter++;
        if (this.counter < checkpoints.Length)
        {
            checkpoints[counter].SetActive(true);
        }
        else
        {
            if (SaveSystem.GetSelectedLevel() == LevelSelection.instance.levels.Length - 1) // if it is the last level
            {
                NavigationGame.instance.ShowGameCompletedScreen(finish_level_bonus);
            }
            else // if it is not the last level
            {
                NavigationGame.instance.ShowLevelCompletedScreen(finish_level_bonus);
            }
        }
    }
}
