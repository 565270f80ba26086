/*
 * When a collider tagged Player enters, the controller advances only if this object is its current
 * checkpoint, so checkpoints touched out of order are ignored.
 */
using UnityEngine;

public class CheckpointTrigger : MonoBehaviour
{
    public CheckpointController CheckpointController;

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            if (this.CheckpointController.CheckCheckpoint(this.gameObject))
            {
                this.CheckpointController.NextCheckpoint(this.gameObject);
            }
        }
    }
}
