// Stand-in for the GreedyGame SDK: no campaign server. The agent offers its own campaign at once
// and hands back the default texture as the branded one.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GreedyGame.Commons
{
    public interface IAgentListener
    {
        void onAvailable(string campaignId);
        void onUnavailable();
        void onFound();
        void onProgress(int progress);
        void onError(string error);
        void onProceed();
    }
}

namespace GreedyGame.Runtime
{
    public class GreedyGameAgent
    {
        public static GreedyGameAgent Instance { get; internal set; } = new GreedyGameAgent();
        public bool admobMediation;
        public Commons.IAgentListener listener;
        public int eventRefreshes;
        public Dictionary<GameObject, string> registered = new Dictionary<GameObject, string>();
        public string engagementWindow;

        public void enableAdmobMediation(bool enable) { admobMediation = enable; }

        public void init(Commons.IAgentListener agentListener)
        {
            listener = agentListener;
            listener.onAvailable("stand-in-campaign");
        }

        public void startEventRefresh() { eventRefreshes++; }

        public void registerGameObject(GameObject obj, Texture2D defaultTexture, string unitId, Action<string, Texture2D> callback)
        {
            registered[obj] = unitId;
            callback(unitId, defaultTexture);
        }

        public void unregisterGameObject(GameObject obj) { registered.Remove(obj); }

        public void showEngagementWindow(string unitId)
        {
            Debug.Log("Engagement window: " + unitId);
            engagementWindow = unitId;
        }
    }
}
