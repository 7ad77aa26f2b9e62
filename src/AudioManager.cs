/*
 * Plays one clip chosen at random from the Resources "Music" folder at 0.7 volume. It adds an
 * AudioSource if the object has none and enables it only when GameController's Sound setting is
 * on.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour {

    public AudioClip[] musics;
    private AudioSource audioSource;

    // Use this for initialization
    void Start () {
        musics = Resources.LoadAll<AudioClip>("Music");
        audioSource = this.gameObject.GetComponent<AudioSource>();
        if (audioSource == null)
        {
            audioSource = this.gameObject.AddComponent<AudioSource>();

        }
        // With int arguments, Random.Range excludes the upper bound, so any index from 0 to
        // Length-1 can be picked.
        audioSource.clip = musics[UnityEngine.Random.Range(0, musics.Length)];
        audioSource.volume = 0.7f;

        audioSource.Play();
        audioSource.enabled = GameController.instance.Sound;
	}
}
