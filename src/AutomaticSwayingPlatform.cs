/*
 * Rotates a platform back and forth about its z axis between minAngle and maxAngle at speed
 * degrees per second, keeping x and y. It starts toward maxAngle when startAtEnd is set.
 */
using UnityEngine;

public class AutomaticSwayingPlatform : MonoBehaviour {

    public float minAngle;
    public float maxAngle;
    public float targetAngle;
    public float speed;
    private Quaternion newRotation;
    private float newz;
    public Transform platform;
    public bool startAtEnd;


    // Use this for initialization
    void Start () {
        if (platform == null)
        {
            platform = transform;
        }

        targetAngle = startAtEnd ? maxAngle : minAngle;
        
    }
	
	// Update is called once per frame
	void FixedUpdate () {
        newRotation = platform.rotation;
        newz = Mathf.MoveTowardsAngle(newRotation.eulerAngles.z, targetAngle ,speed * Time.fixedDeltaTime);
        newRotation = Quaternion.Euler(newRotation.eulerAngles.x, newRotation.eulerAngles.y, newz);
        platform.rotation = newRotation;
        Debug.Log(newRotation.eulerAngles.z + "   " + targetAngle);
        // Exact equality works because MoveTowardsAngle returns the target value itself once it is
        // within one step. The target then flips, so reaching minAngle makes maxAngle the next
        // target.
        if (newz == targetAngle)
        {
            targetAngle = (targetAngle == minAngle)? maxAngle: minAngle;
        }
        
    }
}
