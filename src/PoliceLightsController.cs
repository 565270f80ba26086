/*
 * Holds the blink period and the siren AudioSource that PoliceLights uses. UI clicks are routed to
 * the PoliceLights singleton.
 */
using UnityEngine;

public class PoliceLightsController : MonoBehaviour
{
    /// <summary>
    /// Length of one full blink cycle in frames, read by PoliceLights.
    /// </summary>
    public int lightTime;

    AudioSource sound;

    private void Start()
    {
        // Requires an AudioSource on this same object.
        this.sound = GetComponent<AudioSource>();
        this.sound.Stop();
    }

    // When user clicks on siren button.
    public void ClickSwitchLights()
    {
        PoliceLights.instance.SwitchLights();
    }

    public void PlaySound()
    {
        this.sound.Play();
    }

    public void StopSound()
    {
        this.sound.Stop();
    }
}
