/*
 * When any collider enters this trigger, sets the scene's BasicCameraTracker size and size step to
 * this object's distance and distanceStep. The offset fields are not applied.
 */
using UnityEngine;

public class CameraChange : MonoBehaviour {

    public float distance;
    public Vector2 offset;
    public float distanceStep;
    public float offsetStep;

    public BasicCameraTracker cam;


	// Use this for initialization
	void Start () {
        cam = FindObjectOfType<BasicCameraTracker>();
	}
	
    void OnTriggerEnter(Collider other)
    {
        Debug.Log("entered!");
        cam.size = distance;
        cam.sizeStep = distanceStep;

    }
}
