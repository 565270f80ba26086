using UnityEngine;

public class WaterIgnore : MonoBehaviour
{
    // Whether water ends the run on this level.
    public bool ignore;

    // Control static access to the class.
    public static WaterIgnore instance { get; private set; }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;
    }
}
