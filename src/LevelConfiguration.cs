using UnityEngine;

public class LevelConfiguration : MonoBehaviour
{
    public Transform start;

    // Control static access to the class.
    public static LevelConfiguration instance { get; private set; }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;
    }

    // Place the car on the start position.
    public void SetStartPosition(Transform vehicle)
    {
        // Hides the start marker. A start object without a Renderer is tolerated and the car is
        // still placed.
        try{start.GetComponent<Renderer>().enabled = false;}catch{}

        vehicle.position = start.position;
        vehicle.rotation = start.rotation;
    }
}
