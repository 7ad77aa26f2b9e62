using UnityEngine;

public class World : MonoBehaviour {

    public int WorldId;
    public int NumberOfLevels;

	// Use this for initialization
	void Start () {
        // Each level button of this world shows its saved best score.
        Level[] levels = FindObjectsOfType<Level>();
        for (int i = 0; i < levels.Length; i++)
        {
            if (levels[i].world == this)
            {
                levels[i].LoadLevelInfo();
            }
        }
	}
}
