/*
 * Shows the crash screen when the car's z rotation leaves the upright range or it hits a tree or
 * rock.
 */
using UnityEngine;

public class CrashDetection : MonoBehaviour
{
    float rotation;

    private void Update()
    {
        rotation = transform.eulerAngles.z;
        // Z angles from 50 to 180 or from 240 to 320 degrees count as tipped over; this is checked
        // every frame.
        if (rotation > 240 && rotation < 320 || rotation > 50 && rotation < 180)
        {
            NavigationGame.instance.ShowCrashedScreen();
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.tag == "tree" || collision.collider.tag == "rock")
        {
            NavigationGame.instance.ShowCrashedScreen();
        }
    }
}
