using UnityEngine;
using UnityEngine.SceneManagement;
using KetosGames.SceneTransition;

public class MultiplayerController : MonoBehaviour {

    public Enums.GAME_STATE state;
    public float TimeToStart = 3;
    public bool hasOtherFinished;

	// Use this for initialization
	void Start () {
        state = Enums.GAME_STATE.WAITING_FOR_STARTING;
	}

	// Update is called once per frame
	void Update () {
        // The race starts once the countdown reaches zero.
        if (state == Enums.GAME_STATE.WAITING_FOR_STARTING)
        {
            TimeToStart -= Time.deltaTime;
            if (TimeToStart <= 0)
            {
                TimeToStart = 0;
                state = Enums.GAME_STATE.STARTED;
            }
        }
	}

    public void UpdateVictories()
    {
        PlayerPrefs.SetInt("Victories", PlayerPrefs.GetInt("Victories", 0) + 1);
        PlayerPrefs.Save();
    }

    public void ResetData()
    {
        hasOtherFinished = false;
        TimeToStart = 3;
    }

    public void leaveRoom()
    {
        state = Enums.GAME_STATE.MENU;
    }

    public void CreateRoom()
    {
        // A new race is the race scene loaded again.
        SceneLoader.LoadScene(SceneManager.GetActiveScene().name);
    }
}
