/*
 * Shows a GreedyGame branded texture on this object's Image, which starts hidden. After a
 * quarter-second real-time delay, the object is registered with GreedyGameAgent. The agent's
 * callback either shows the texture as a sprite or keeps the Image hidden. Unless native is set, a
 * click opens the engagement window for unitId, and OnDestroy unregisters the object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GreedyGame.Runtime;

public class GGRendererUI : MonoBehaviour {
    private Image rawImage;
    public Texture defaultTexture;
    public string unitId;
    private Button b;
    public bool native;
    // Use this for initialization
    void Start()
    {
        rawImage = GetComponent<Image>();
        rawImage.enabled = false;
        if (!native)
        {

            b = GetComponent<Button>();
            if (b == null)
            {
                b = gameObject.AddComponent<Button>();
            }

            b.onClick.AddListener(onclick);
        }
        StartCoroutine("CheckAd");
    }

    IEnumerator CheckAd()
    {
        // WaitForSecondsRealtime ignores Time.timeScale, so the delay also passes while the game
        // is paused at scale 0.
        yield return new WaitForSecondsRealtime(0.25f);
        // defaultTexture as Texture2D yields null when the assigned texture is not a Texture2D.
        GreedyGameAgent.Instance.registerGameObject(this.gameObject, defaultTexture as Texture2D, unitId, (string unitId, Texture2D brandedTexture) => {
                            
                            if (brandedTexture != null)
                {
                    rawImage.enabled = true;
                    if (rawImage != null)
                    {
                        // The sprite covers the whole texture, with its pivot at the centre.
                        rawImage.sprite = Sprite.Create(brandedTexture, new Rect(0.0f, 0.0f, brandedTexture.width, brandedTexture.height), new Vector2(0.5f, 0.5f));
                    }
                }
                else
                {
                    rawImage.enabled = false;
                }

            });
    }

    void OnDestroy()
    {
        GreedyGameAgent.Instance.unregisterGameObject(this.gameObject);
    }
    

	void onclick()
	{
		GreedyGameAgent.Instance.showEngagementWindow(unitId);
	}
}
