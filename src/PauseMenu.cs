using UnityEngine;

public class PauseMenu : MonoBehaviour {

    public GameObject[] hearts;

    public void UpdateHeart(int lifes)
    {
        // One heart is shown for each life left.
        for (int i = 0; i < hearts.Length; i++)
        {
            hearts[i].SetActive(i < lifes);
        }
    }
}
