/*
 * Each frame, shows the MultiplayerController's TimeToStart with one decimal and destroys its
 * object once the countdown reaches zero or below.
 */
using UnityEngine;
using UnityEngine.UI;
public class CountdownController : MonoBehaviour {


    public Text text;

    private void Update()
    {
        text.text = FindObjectOfType<MultiplayerController>().TimeToStart.ToString("F1");
        if (FindObjectOfType<MultiplayerController>().TimeToStart <= 0)
        {
            Destroy(this.gameObject);
        }
    }
}
