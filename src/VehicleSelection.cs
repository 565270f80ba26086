using UnityEngine;

// Vehicle selection.
public class VehicleSelection : MonoBehaviour
{
	public RCCCarCamera Camera;  // main Camera control

	// Inside camera on the vehicle.
	[HideInInspector]
	public GameObject insideCamera;

    // Arrows
    [Header("Arrows")]
    public GameObject[] arrows;

    // RCC car components.
    RCCCarControllerV2 CarController;

    // Control static access to the class.
    public static VehicleSelection instance { get; private set; }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;
    }

    // Vehicles
    [Header("Vehicles")]
    public GameObject[] vehicles;

    // Use this for initialization
    void Start()
	{
		this.SelectVehicle();
	}

	// Select and show currently active vehicle.
	public void SelectVehicle()
	{
		// arrows must be index-aligned with vehicles. The arrow at the selected index becomes the
		// checkpoint indicator, which needs CheckpointController.instance already assigned.
		int counter = 0;
		foreach (GameObject o in vehicles)
		{
			if (counter == SaveSystem.GetSelectedVehicle())
			{
				o.SetActive(true);
				Camera.playerCar = o.transform;
                CheckpointController.instance.arrow = arrows[counter].transform;

                ConfigureVehicle(o);
			}
			else
			{
				o.SetActive (false);
			}
			counter++;
		}
	}

	// Setting stats for the selected vehicle.
	public void ConfigureVehicle(GameObject vehicle)
	{
        // Each vehicle needs an RCCCarControllerV2 and a direct child named InsideCamera, or this
        // method throws. Placement at the end needs LevelConfiguration.instance assigned.
        CarController = (RCCCarControllerV2)vehicle.GetComponent(typeof(RCCCarControllerV2));
        insideCamera = vehicle.transform.Find("InsideCamera").gameObject;
        this.insideCamera.SetActive(false);

		// Maximum speed setter.
		CarController.maxspeed = SaveSystem.GetCharacteristic (SaveSystem.GetSelectedVehicle(), "speed");

		// Engine Torque setter.
		CarController.engineTorque = SaveSystem.GetCharacteristic (SaveSystem.GetSelectedVehicle(), "power");

		// Shifting delay setter.
		CarController.gearShiftingDelay = 0.1f;

		// Braking force setter.
		CarController.brake = SaveSystem.GetCharacteristic (SaveSystem.GetSelectedVehicle(), "brakes");

		// Acceleration Gyro
		if (SaveSystem.GetSteering () == 1)
		{
			// Steering setting 1 uses the accelerometer, and 0 means buttons with both aids off.
			// Any other value enables the wheel and leaves the accelerometer flag as it was.
			CarController.useAccelerometerForSteer = true;
		}
		// Appointment Buttons
		else if (SaveSystem.GetSteering () == 0)
		{
			CarController.useAccelerometerForSteer = false;
			CarController.steeringWheelControl = false;
		}
		// Wheel
		else
		{
			CarController.steeringWheelControl = true;
		}

		// Setting start position for the vehicle.
		LevelConfiguration.instance.SetStartPosition (vehicle.transform);
    }
}
