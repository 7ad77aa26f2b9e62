/*
 * Reads the PlayerPrefs int stored under characterName, and any nonzero value counts as unlocked.
 * A locked character's Button, if it has one, is made non-interactable.
 */
using UnityEngine;
using UnityEngine.UI;

public class CharacterSelector : MonoBehaviour {
    public string characterName;
    public bool unlocked;
    
    // Use this for initialization
	void Start () {
        unlocked = (PlayerPrefs.GetInt(characterName, 0) == 0) ? false: true;
        if (!unlocked)
        {
            var b = GetComponent<Button>();
            if (b)
            {
                b.interactable = false;
            }
         }
	}
}
