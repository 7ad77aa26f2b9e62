/*
 * End-of-level screen: shows the score out of 20 and offers menu, next level and restart. Each
 * button resets time scale and score and may show an interstitial before loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using KetosGames.SceneTransition;
using GreedyGame.Runtime;

public class EndLevelUI : MonoBehaviour {

    public Text score;
    

    // Use this for initialization
    void Start () {

        score.text = GameController.instance.CurrentScore +"/20";
        GreedyGameAgent.Instance.startEventRefresh();
    }

    public void GoToMenu()
    {
        Time.timeScale = 1;
        GameController.instance.CurrentScore = 0;
        if (FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        SceneLoader.LoadScene("MainMenu");
    }

    public void PlayNext()
    {
        // Next level and restart both start with 3 lives; the menu path leaves lives as they are.
        GameController.instance.lifes = 3;
        Time.timeScale = 1;
        GameController.instance.currentLevelId += 1;
        GameController.instance.CurrentScore = 0;
        // Ad chances differ per button: always on the menu path, 65 in 100 here, and 90 in 100 on
        // restart.
        if (UnityEngine.Random.Range(0, 100) < 65 && FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        // currentLevelId was just incremented. With 10 levels in the world, finishing level 10
        // makes it 11, so the main menu loads instead of W{world}L11.
        if (GameController.instance.currentLevelId <= GameController.instance.currentWorldNumberOfLevels)
        {
            SceneLoader.LoadScene("W" + GameController.instance.currentWorld + "L" + GameController.instance.currentLevelId);
        }
        else
        {
            SceneLoader.LoadScene("MainMenu");
        }
        
    }

    public void Restart()
    {

        GameController.instance.lifes = 3;
        Time.timeScale = 1;
        GameController.instance.CurrentScore = 0;
        if (UnityEngine.Random.Range(0, 100) < 90 && FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        SceneLoader.LoadScene(SceneManager.GetActiveScene().name);
    }
    public void spp2()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.NormeTro.StickmanParkourPlatform2");
    }
}
