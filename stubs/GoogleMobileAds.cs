// Stand-in for Google Mobile Ads: no ad network. Ads load at once; a shown interstitial is kept
// by its unit id, and a shown rewarded ad rewards, then closes.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    public class Reward : EventArgs { }
    public class AdFailedToLoadEventArgs : EventArgs { }

    public class InterstitialAd
    {
        public static List<string> requested = new List<string>(), shown = new List<string>();
        string unitId;
        bool loaded;

        public InterstitialAd(string adUnitId) { unitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Debug.Log("Interstitial requested: " + unitId);
            requested.Add(unitId);
            loaded = true;
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            shown.Add(unitId);
            Debug.Log("Interstitial shown: " + unitId);
        }
    }

    public class RewardBasedVideoAd
    {
        public static RewardBasedVideoAd Instance { get; internal set; } = new RewardBasedVideoAd();
        /// <summary>
        /// Loading never fails here, so this event is never raised; the real SDK raises it when no
        /// ad can be fetched.
        /// </summary>
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<EventArgs> OnAdClosed;
        public event EventHandler<Reward> OnAdRewarded;
        public bool loaded;

        public void LoadAd(AdRequest request, string adUnitId)
        {
            Debug.Log("Rewarded ad requested: " + adUnitId);
            loaded = true;
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            if (OnAdRewarded != null) OnAdRewarded(this, new Reward());
            if (OnAdClosed != null) OnAdClosed(this, EventArgs.Empty);
        }
    }
}
