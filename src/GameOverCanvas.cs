using UnityEngine;
using UnityEngine.SceneManagement;
using KetosGames.SceneTransition;

/// <summary>
/// Game-over screen. Menu and Restart may show an interstitial and then load a scene. Revive plays
/// the rewarded ad, and its reward callback in AdControl calls DoRevive.
/// </summary>
public class GameOverCanvas : MonoBehaviour {

    public GameObject rewButton;

    private void Start()
    {
        // With no ad control or no rewarded ad loaded, the revive button is hidden from the start.
        if (FindObjectOfType<AdControl>() == null || !FindObjectOfType<AdControl>().isRewardedLoaded())
        {
            rewButton.SetActive(false);
        }
    }

    public void Menu()
    {
        if (FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        SceneLoader.LoadScene("MainMenu");
    }

    public void Restart()
    {
        // 80 in 100 chance. Unlike Menu, Restart also resets lives to 3 and score to 0.
        if (UnityEngine.Random.Range(0, 100) < 80 && FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        GameController.instance.lifes = 3;
        GameController.instance.CurrentScore = 0;
        SceneLoader.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Revive()
    {
        if (FindObjectOfType<AdControl>() != null)
        {
            FindObjectOfType<AdControl>().ShowRewarded();
        }
    }

    void Hide()
    {
        Destroy(gameObject);
    }

    public void DoRevive()
    {
        // A revive restores 2 lives, not the full 3 that a restart gives.
        GameController.instance.lifes = 2;
        FindObjectOfType<PauseMenu>().UpdateHeart(2);
        // Invoke finds Hide by its name string and destroys the canvas one second later, so
        // renaming Hide breaks this call.
        Invoke("Hide", 1);
    }

   
}
