/*
 * Result screen for a multiplayer race. A victory screen records a win at Start, and the buttons
 * either replay in a new room or return to the multiplayer menu, possibly showing an interstitial
 * first.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using KetosGames.SceneTransition;
using GreedyGame.Runtime;

public class EndMultiplayerUI : MonoBehaviour {

    public bool victory;
    bool showedAd;
	// Use this for initialization
	void Start () {
        if (victory)
        {
            addVictory();
        }
    }
    public void addVictory()
    {
        FindObjectOfType<MultiplayerController>().UpdateVictories();
    }

	public void Replay()
    {
        // The recorder and controller data are cleared and the room is left on both Replay paths,
        // before the ad roll.
        Destroy(FindObjectOfType<MultiplayerInfoRecorder>());
        FindObjectOfType<MultiplayerController>().ResetData();
        FindObjectOfType<MultiplayerController>().leaveRoom();
        // On the first Replay, a 50 in 100 roll may show an ad instead of creating a room.
        // showedAd is set even when no AdControl exists, so every later Replay on this screen goes
        // straight to CreateRoom.
        if (!showedAd && UnityEngine.Random.Range(0, 100) < 50)
        {
            if (FindObjectOfType<AdControl>() != null)
            {
                FindObjectOfType<AdControl>().TryShowAd();
            }
            showedAd = true;
        }
        else
        {
            GreedyGameAgent.Instance.startEventRefresh();
            FindObjectOfType<MultiplayerController>().CreateRoom();
        }
    }

    public void GoMenu(int adsChance)
    {
        FindObjectOfType<MultiplayerController>().leaveRoom();
        // adsChance is a percentage: with 30, rolls 0 to 29 out of 0 to 99 show an ad.
        if (UnityEngine.Random.Range(0, 100) < adsChance)
        {
            if (FindObjectOfType<AdControl>() != null)
            {
                FindObjectOfType<AdControl>().TryShowAd();
            }
        }
        SceneLoader.LoadScene("MenuMultiplayer");
        GreedyGameAgent.Instance.startEventRefresh();
    }
}
