using UnityEngine;

namespace AndroidCaller
{
    /// <summary>
    /// Hands game events to the Android activity that hosts the game.
    /// </summary>
    public static class NativeCall
    {
        // Passes the event name to UnityPlayer's current activity.
        public static void Call(string eventName)
        {
            using (AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
                activity.Call("nativeCall", eventName);
            }
        }
    }
}
