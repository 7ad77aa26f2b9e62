/*
 * Projectile that gets one impulse of velocity when it starts and removes itself after
 * destructionTime seconds, or on its first trigger contact after a short grace period.
 */
using UnityEngine;

public class Arrow : MonoBehaviour {

    private Rigidbody rig;
    public float destructionTime;
    public Vector3 velocity;
    private float _timeToDestroy;
    private float _timeSpawned;
    public float ignoreCollisionTime = 0.1f;

	// Use this for initialization
	void Start () {
        _timeSpawned = Time.time;
        rig = GetComponent<Rigidbody>();
        _timeToDestroy = Time.time + destructionTime;
        rig.AddForce(velocity, ForceMode.Impulse);
    }

    private void FixedUpdate()
    {
        if (Time.time >= _timeToDestroy)
            DestroyImmediate(this.gameObject);
    }

    void OnTriggerEnter(Collider coll)
    {
        // Contacts within ignoreCollisionTime of spawning are ignored; with the default 0.1, a
        // contact 0.05 s after spawn is skipped.
        if (Time.time < ignoreCollisionTime + _timeSpawned)
            return;
        transform.gameObject.layer = LayerMask.NameToLayer("IgnorePlayer");
        Destroy(gameObject);
    }
}
