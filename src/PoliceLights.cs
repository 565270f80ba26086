/*
 * Blinks two light objects in turn while the siren is on and starts or stops the siren sound
 * through the controller. Other scripts reach it through the static instance.
 */
using UnityEngine;

public class PoliceLights : MonoBehaviour
{
    public PoliceLightsController policeLightsController;
    bool lightsOn;
    int i;

    // Control static access to the class.
    public static PoliceLights instance { get; private set; }

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
        }
        instance = this;
    }

    [Header("Light Objects")]
    public GameObject light1;
    public GameObject light2;

	private void Start ()
    {
        this.lightsOn = false;
        this.HideLights();
	}

    private void Update()
    {
        if (lightsOn)
        {
            // i counts frames, so the blink rate depends on the frame rate.
            i++;

            // With a lightTime of 10, frames 1 to 5 show light1, frames 6 to 10 show light2, and
            // frame 11 resets. lightTime / 2 is integer division, so 7 gives 3.
            if (i <= policeLightsController.lightTime / 2) // first half
            {
                light1.SetActive(true);
                light2.SetActive(false);
            }
            else if (i > policeLightsController.lightTime / 2 && i <= policeLightsController.lightTime) // second half
            {
                light1.SetActive(false);
                light2.SetActive(true);
            }
            else  // reset
            {
                // On the reset frame neither light is changed, so the second light stays on for
                // one extra frame.
                i = 0;
            }
        }
    }

    /// <summary>
    /// Toggles the lights. Turning them off hides both lights and stops the sound. Turning them on
    /// restarts the frame count, so each cycle begins with light1.
    /// </summary>
    public void SwitchLights()
    {
        if (this.lightsOn)
        {
            this.HideLights();
            this.lightsOn = false;
            this.policeLightsController.StopSound();
        }
        else
        {
            this.lightsOn = true;
            this.policeLightsController.PlaySound();
            i = 0;
        }
    }

    public void HideLights()
    {
        this.light1.SetActive(false);
        this.light2.SetActive(false);
    }
}
