/*
 * Level-select button: uses its object name as the level id and shows the id and the saved score
 * out of 20. On click, it stores the world and level in GameController and loads scene
 * W{world}L{id}. LoadLevelInfo reads the score from the same PlayerPrefs key that EndLevelText
 * writes.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level : MonoBehaviour {

    public int id;
    public World world;
    public Text UiText;
    public Text scoreText;
    public int Score;

	// Use this for initialization
	public void LoadLevelInfo () {

        // convert name to int
        int value;
        // A name that is not an integer leaves id unchanged: "5" gives 5, but "Level5" keeps the
        // inspector value.
        if (int.TryParse(transform.name, out value))
            id = value;
        // load settings
        UiText.text = id.ToString();
        // AddListener adds a new listener on each call, and both LoadLevelInfo and Start add one.
        gameObject.GetComponent<Button>().onClick.AddListener(() => { Clicked(); });
        Debug.Log("Score of a level  was loaded at: W"+world.WorldId+"L"+id);
        Score = PlayerPrefs.GetInt("W" + world.WorldId + "L" + id, 0);
        scoreText.text = Score + "/20";
    }

    private void Start()
    {
        // convert name to int
        int value;
        if (int.TryParse(transform.name, out value))
            id = value;
        // load settings
        UiText.text = id.ToString();
        gameObject.GetComponent<Button>().onClick.AddListener(() => {Clicked(); });
        // Start shows the Score field as it stands; only LoadLevelInfo reads the saved value.
        scoreText.text = Score+"/20";
    }

    void Clicked()
    {
        Debug.Log("Button Clicked!" + "W" + world.WorldId + "L" + id);
        GameController.instance.currentWorld = world.WorldId;
        // The world's level count is stored so EndLevelUI.PlayNext knows when the world is finished.
        GameController.instance.currentWorldNumberOfLevels = world.NumberOfLevels;
        GameController.instance.currentLevelId = id;

        GameController.instance.CurrentScore = 0;

        // Starting a level resets lives to 3 and unpauses time, in case the previous scene left
        // Time.timeScale at 0.
        GameController.instance.lifes = 3;
        Time.timeScale = 1;
        KetosGames.SceneTransition.SceneLoader.LoadScene("W" + world.WorldId + "L" + id);

    }
}
