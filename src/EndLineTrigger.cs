/*
 * Multiplayer finish line: a collider tagged "Ghost" marks the other player as finished on
 * MultiplayerController. Any other collider ends the local run through MultiplayerInfoRecorder.
 */
using UnityEngine;

public class EndLineTrigger : MonoBehaviour {

    private MultiplayerController mpc;
	// Use this for initialization
	void Start () {
        mpc = FindObjectOfType<MultiplayerController>();
	}

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Ghost")
        {
            Debug.Log("ghost finished!");
            mpc.hasOtherFinished = true;
           
        }else
        {
            FindObjectOfType<MultiplayerInfoRecorder>().EndRun();
        }
    }
}
