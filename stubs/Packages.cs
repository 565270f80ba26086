// Stand-ins for the Unity packages the game uses, which no registry serves: the vehicle physics
// package's car controller and car camera and the garage's orbit camera, their fields only (no
// physics runs; a host sets speed and tireBurn), and the image loader: a real download of the URL
// (HttpClient honours the http_proxy setting), a texture from the bytes, then the onLoad callback.
// A failed download throws to the caller.
using System;
using System.Net.Http;
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    // Whether the tyres burn (the car drifts or spins its wheels), and the speed.
    public bool tireBurn;
    public float speed;

    // Settings the game gives the car.
    public float maxspeed;
    public float engineTorque;
    public float gearShiftingDelay;
    public float brake;
    public bool useAccelerometerForSteer;
    public bool steeringWheelControl;
}

public class RCCCarCamera : MonoBehaviour
{
    // The car the camera follows; none when null.
    public Transform playerCar;
}

public class bl_CameraOrbit : MonoBehaviour
{
    // The object the camera orbits.
    public Transform Target;
}

public class LLOptions
{
    public bool useCache = true;
    internal Action<Texture2D> onLoad;

    public LLOptions setOnLoad(Action<Texture2D> onLoad)
    {
        this.onLoad = onLoad;
        return this;
    }
}

public static class LeanLoader
{
    static readonly HttpClient client = new HttpClient();

    public static void load(string url, LLOptions options)
    {
        byte[] data = client.GetByteArrayAsync(url).GetAwaiter().GetResult();
        Texture2D texture = new Texture2D(2, 2);
        texture.LoadImage(data);
        options.onLoad(texture);
    }
}
