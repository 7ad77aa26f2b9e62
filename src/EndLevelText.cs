/*
 * Level-end trigger: adds a point to the current score and stores it as the level's best under the
 * "W{world}L{level}" PlayerPrefs key when it beats the saved value. It then spawns the end-level
 * UI.
 */
using UnityEngine;

public class EndLevelText : MonoBehaviour {

    public GameObject Ui;


    void OnTriggerEnter(Collider coll)
    {
        GameController.instance.CurrentScore++;
        Debug.Log("current score: " + GameController.instance.CurrentScore);
        Debug.Log("saved score atW" + GameController.instance.currentWorld + "L" + GameController.instance.currentLevelId + " :" + PlayerPrefs.GetInt("W" + GameController.instance.currentWorld + "L" + GameController.instance.currentLevelId, 0));
        // Only a strictly higher score is saved; Level reads the same key to show the score on
        // level select.
        if (GameController.instance.CurrentScore > PlayerPrefs.GetInt("W" + GameController.instance.currentWorld + "L" + GameController.instance.currentLevelId, 0))
        {
            PlayerPrefs.SetInt("W" + GameController.instance.currentWorld + "L" + GameController.instance.currentLevelId, GameController.instance.CurrentScore);
            PlayerPrefs.Save();
            Debug.Log("Score Saved!");
        }
        Instantiate(Ui, Vector3.zero, Quaternion.identity);
        // Destroys only this component, not the object, so the trigger cannot fire a second time.
        Destroy(this);
    }
}
