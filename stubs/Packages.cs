// Stand-ins for the Unity packages the game uses, which no registry serves: the car controller and
// cameras, fields only (no physics runs; a host sets speed and tireBurn), and the image loader: a
// real download (honouring http_proxy) that throws when it fails, then the onLoad callback.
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
