using UnityEngine;

/// <summary>
/// Game sound, through the AudioListener's volume.
/// </summary>
public static class SoundSystem
{
    // Sets the sound to normal at scene start.
    public static void SetSound()
    {
        EnableSound();
    }

    // Silences the game behind a dialog.
    public static void DisableSound()
    {
        AudioListener.volume = 0;
    }

    // Brings the sound back.
    public static void EnableSound()
    {
        AudioListener.volume = 1;
    }
}
