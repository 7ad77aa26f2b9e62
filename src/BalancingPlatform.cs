/*
 * Each physics step turns the platform's z rotation toward targetAngle by at most speed ×
 * fixedDeltaTime degrees, the shorter way round, keeping x and y. It holds that angle until other
 * code changes targetAngle; with no platform assigned, it turns its own transform.
 */
using UnityEngine;

public class BalancingPlatform : MonoBehaviour {

    public float minAngle;
    public float maxAngle;
    public float targetAngle;
    public float speed;
    private Quaternion newRotation;
    private float newz;
    public Transform platform;
    // Use this for initialization
    void Start () {
        if (platform == null)
        {
            platform = transform;
        }
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        newRotation = platform.rotation;
        newz = Mathf.MoveTowardsAngle(newRotation.eulerAngles.z, targetAngle ,speed * Time.fixedDeltaTime);
        newRotation = Quaternion.Euler(newRotation.eulerAngles.x, newRotation.eulerAngles.y, newz);
        platform.rotation = newRotation;

    }
}
