using UnityEngine;

public class MultiplayerInfoRecorder : MonoBehaviour {

    public GameObject victoryScreen;
    public GameObject defeatScreen;

    public void EndRun()
    {
        MultiplayerController mpc = FindObjectOfType<MultiplayerController>();
        // The run ends once; the ghost finishing first means a defeat.
        if (mpc.state == Enums.GAME_STATE.GAME_OVER)
        {
            return;
        }
        mpc.state = Enums.GAME_STATE.GAME_OVER;
        Instantiate(mpc.hasOtherFinished ? defeatScreen : victoryScreen, Vector3.zero, Quaternion.identity);
    }
}
