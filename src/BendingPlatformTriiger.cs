/*
 * On any collision, switches the linked BendingPlatform to its triggered angle and starts its
 * position move; this script never restores the standby angle.
 */
using UnityEngine;

public class BendingPlatformTriiger : MonoBehaviour {
    public BendingPlatform platform;

    private void OnCollisionEnter(Collision coll)
    {
        platform.targetAngle = platform.onTriggerAngle;
        platform.movePosition = true;
    }
}
