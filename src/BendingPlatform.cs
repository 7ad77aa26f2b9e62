/*
 * Tilts a platform toward targetAngle and, once movePosition is set, slides it toward a stored
 * position on each physics step. It starts at standbyAngle; BendingPlatformTriiger switches it to
 * onTriggerAngle and sets movePosition on contact.
 */
using UnityEngine;

public class BendingPlatform : MonoBehaviour {



    public Transform platform;
    public float standbyAngle;
    public float onTriggerAngle;
    public float speed;
    public float moveSpeed;
    public bool returnToCenterWhenNobodyOn;
    public Transform targetPosition;

    public float targetAngle;
    private Vector3 r;
    public Vector3 position;
    public bool movePosition;
	// Use this for initialization
	void Start () {
		if (targetPosition != null)
        {
            // The target position is copied once here, so later moves of targetPosition do not
            // change where the platform goes.
            position = targetPosition.position;
        }
        targetAngle = standbyAngle;
	}

	// Update is called once per frame
	void FixedUpdate () {
        r = platform.transform.rotation.eulerAngles;
        r.z = Mathf.MoveTowardsAngle(r.z,targetAngle, speed*Time.fixedDeltaTime);
        platform.transform.rotation = Quaternion.Euler(r);

        // Movement is capped at moveSpeed × fixedDeltaTime per step; for example, 5 units/s at a
        // 0.02 s step moves 0.1 units.
        if (targetPosition != null && movePosition)
        {
            platform.transform.position = Vector3.MoveTowards(platform.transform.position, position, moveSpeed* Time.fixedDeltaTime);
        }
	}
}
