/*
 * Restart resets time scale, score and lives, shows an interstitial with a 40 in 100 chance, and
 * reloads the active scene. Cancel hides this dialog.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using KetosGames.SceneTransition;

public class ConfirmResetLevel : MonoBehaviour {
    public void Restart()
    {
        Time.timeScale = 1;
        GameController.instance.CurrentScore = 0;
        // Random.Range(0, 100) gives 0 to 99, so only 0 to 39 pass.
        if (FindObjectOfType<AdControl>() != null && UnityEngine.Random.Range(0, 100) < 40)
        {
            FindObjectOfType<AdControl>().TryShowAd();
        }
        GameController.instance.lifes = 3;
        SceneLoader.LoadScene(SceneManager.GetActiveScene().name);
      
    }

    public void Cancel()
    {
        this.gameObject.SetActive(false);
    }
}
