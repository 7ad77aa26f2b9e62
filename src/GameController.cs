/*
 * Persistent game state held in a static instance: current world, level, score, lives, and the
 * sound and paid flags. Start registers a virtual Crouch button, loads the sound setting and opens
 * the main menu. Other scripts read and reset these fields directly.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CnControls;

public class GameController : MonoBehaviour {

    
    public int currentWorld;
    public int currentWorldNumberOfLevels;
    public int currentLevelId;

    public int CurrentScore;

    public bool Sound;

    public int lifes;

    public bool paid;

    public string characterName;




    public static GameController instance;
    
    void Awake()
    {
        // The most recently awoken instance becomes the singleton.
        instance = this;
        // Keeps this object alive across the MainMenu load in Start and every later scene change.
        DontDestroyOnLoad(this.gameObject);
    }
	// Use this for initialization
	void Start () {
        VirtualButton crouch = new VirtualButton("Crouch");
        CnInputManager.RegisterVirtualButton(crouch);
        // Sound defaults to on when no "Sound" key has been saved.
        Sound = (PlayerPrefs.GetInt("Sound", 1) == 1)?true: false;
        SceneManager.LoadScene("MainMenu");
        characterName = "Stickman";
	}

    public void ChangeSound()
    {
        Sound = !Sound;
        PlayerPrefs.SetInt("Sound", (Sound)?1:0);
        PlayerPrefs.Save();
        // Only AudioSources that exist now are toggled; AudioManager applies Sound to its own
        // source when it starts.
        AudioSource[] audios = FindObjectsOfType<AudioSource>();
        for (int i =0; i < audios.Length; i++)
        {
            audios[i].enabled = Sound;
        }
    }
    
    public void TakeLife()
    {
        this.lifes -= 1;
        // Needs a PauseMenu in the scene to show the new heart count.
        FindObjectOfType<PauseMenu>().UpdateHeart(lifes);
    }
    
    public bool CanContinue()
    {
        // Play can continue only while lives are above 0; from 3 lives, three TakeLife calls leave
        // 0.
        return (lifes > 0);
    }
}
