/*
 * When the player enters water, the camera stops following the car and the crash screen is shown.
 */
using UnityEngine;

public class WaterTrigger : MonoBehaviour
{
	public RCCCarCamera Camera;  // main Camera control

	void OnTriggerEnter(Collider other)
	{
		try{
			// If reading the WaterIgnore instance throws, the catch block crashes the player
			// without the ignore check.
			if (other.tag == "Player" && !WaterIgnore.instance.ignore) {
				Camera.playerCar = null;
				NavigationGame.instance.ShowCrashedScreen();
			}
		}catch{
			if (other.tag == "Player") {
				Camera.playerCar = null;
				NavigationGame.instance.ShowCrashedScreen();
			}
		}
	}
}
