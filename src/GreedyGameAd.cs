/*
 * Enables AdMob mediation in GreedyGameAgent and, only on Android, initialises the agent with this
 * object as its listener. The callbacks keep available and campID current.
 */
using UnityEngine;
using GreedyGame.Commons;
using GreedyGame.Runtime;

public class GreedyGameAd : MonoBehaviour, IAgentListener {

    public string campID;
    public bool available;

    private void Awake()
    {
        GreedyGameAgent.Instance.enableAdmobMediation(true);
        if (Application.platform == RuntimePlatform.Android)
        {
            GreedyGameAgent.Instance.init(this);
        }
    }

    /// <summary>
    /// Only this callback stores a campaign id; onFound sets available but keeps the previously
    /// stored id.
    /// </summary>
    public void onAvailable(string campaignId)
    {
        campID = campaignId;
        available = true;
    }

    public void onUnavailable()
    {
        available = false;
    }

    public void onFound()
    {
        available = true;
    }

    public void onProgress(int progress)
    {
        
    }

    public void onError(string error)
    {
        available = false;
    }

    public void onProceed()
    {
        
    }
}
