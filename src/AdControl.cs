/*
 * Manages ad loading and display: three interstitial ads and one shared rewarded video ad. Start
 * begins the adsTimer coroutine, which loads the interstitials in turn, and hooks the rewarded
 * ad's events. Each time the rewarded ad closes or fails to load, a new one is requested, so one
 * is usually pending. TryShowAd is called from the game's menus and end screens and shows the
 * first loaded interstitial in a fixed order. ShowRewarded plays the rewarded ad, and its reward
 * callback revives the player through GameOverCanvas. Interstitials are neither loaded nor shown
 * when GameController.instance.paid is set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using GoogleMobileAds.Api;

public class AdControl : MonoBehaviour {
	/// <summary>
	/// Three separately loaded interstitials; TryShowAd prefers interstitial_15, then
	/// interstitial_1, then interstitial.
	/// </summary>
	private InterstitialAd interstitial;
	private InterstitialAd interstitial_15;
    
    private InterstitialAd interstitial_1;

    /// <summary>
    /// Set in Start from the rewarded ad singleton; isRewardedLoaded and ShowRewarded rely on Start
    /// having run first.
    /// </summary>
    private RewardBasedVideoAd rew;
    // Use this for initialization
    void Start () {
        StartCoroutine("adsTimer");

        // Get singleton reward based video ad reference.
        this.rew = RewardBasedVideoAd.Instance;

        rew.OnAdFailedToLoad += Rew_OnAdFailedToLoad;
        rew.OnAdClosed += Rew_OnAdClosed;
        rew.OnAdRewarded += Rew_OnAdRewarded;
        RequestRewarded();
	}

    // The rewarded ad is a singleton: this object's handlers leave with it, so a reloaded scene
    // does not answer one ad twice.
    void OnDestroy()
    {
        RewardBasedVideoAd.Instance.OnAdFailedToLoad -= Rew_OnAdFailedToLoad;
        RewardBasedVideoAd.Instance.OnAdClosed -= Rew_OnAdClosed;
        RewardBasedVideoAd.Instance.OnAdRewarded -= Rew_OnAdRewarded;
    }

    private void Rew_OnAdRewarded(object sender, Reward e)
    {
        // The reward is applied to whichever GameOverCanvas is found in the scene at that moment.
        FindObjectOfType<GameOverCanvas>().DoRevive();
    }

    private void Rew_OnAdClosed(object sender, EventArgs e)
    {
        // Requesting again after a close keeps a fresh rewarded ad queued for the next game over.
        RequestRewarded();
    }

    private void Rew_OnAdFailedToLoad(object sender, AdFailedToLoadEventArgs e)
    {
        // A failed load is retried straight away, the same way a closed ad is replaced.
        RequestRewarded();
    }

    public bool isRewardedLoaded()
    {
        return rew.IsLoaded();
    }

    private void RequestInterstitial()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        this.interstitial = new InterstitialAd(adUnitId);
        AdRequest request = new AdRequest.Builder()
            .Build();
        this.interstitial.LoadAd(request);
    }

    private void RequestRewarded()
    {
        string adUnitId = "YOUR_REWARDED_AD_UNIT_ID";
              
        AdRequest request = new AdRequest.Builder().Build();
        // Load the rewarded video ad with the request.
        this.rew.LoadAd(request, adUnitId);
    }


    private void RequestInterstitial15()
    {
        string adUnitId = "YOUR_INTERSTITIAL_15_AD_UNIT_ID";

        // Create an interstitial.
        this.interstitial_15 = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .Build();
        // Load the interstitial with the request.
        this.interstitial_15.LoadAd(request);
    }


    private void RequestInterstitial1()
    {
        string adUnitId = "YOUR_INTERSTITIAL_1_AD_UNIT_ID";

        // Create an interstitial.
        this.interstitial_1 = new InterstitialAd(adUnitId);

        // Create an empty ad request.
        AdRequest request = new AdRequest.Builder()
            .Build();
        // Load the interstitial with the request.
        this.interstitial_1.LoadAd(request);
    }

    public void TryShowAd()
    {
        // Paid players never see interstitials. If several ads are loaded, only the first in the
        // order below is shown, and if none is loaded nothing happens.
        if (GameController.instance.paid) { return; }
        if (this.interstitial_15 != null && this.interstitial_15.IsLoaded())
        {
            this.interstitial_15.Show();
            return;
        }
        if (this.interstitial_1 != null && this.interstitial_1.IsLoaded())
        {
            this.interstitial_1.Show();
            return;
        }
        if (this.interstitial != null && this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            return;
        }
    } 

    public void ShowRewarded()
    {
       // If no rewarded ad is loaded, nothing happens; GameOverCanvas hides its revive button in
       // that case when it starts.
       if ( rew.IsLoaded())
        {
            rew.Show();
        }
    }

    IEnumerator adsTimer()
    {
        // For a paid player the coroutine ends at once, so no interstitial is ever requested and
        // the fields stay null.
        if (GameController.instance.paid) { yield break; }
        // The first loads are spaced 8 seconds apart, so the third interstitial is requested about
        // 16 seconds after Start.
        RequestInterstitial();
        yield return new WaitForSeconds(8);
        RequestInterstitial1();
        yield return new WaitForSeconds(8);
        RequestInterstitial15();
        yield return new WaitForSeconds(8);
        // Each pass checks the ads in the same order TryShowAd uses and re-requests any that is
        // not loaded, which replaces the old InterstitialAd object. It waits 8 seconds after a
        // request and 1 second after each check, so a pass where all three are loaded takes about
        // 3 seconds.
        while (true)
        {
            if (!this.interstitial_15.IsLoaded())
            {
                RequestInterstitial15();
                yield return new WaitForSeconds(8);
            }
            yield return new WaitForSeconds(1);
            if (!this.interstitial_1.IsLoaded())
            {
                RequestInterstitial1();
                yield return new WaitForSeconds(8);
            }
            yield return new WaitForSeconds(1);
            if (!this.interstitial.IsLoaded())
            {
                RequestInterstitial();
                yield return new WaitForSeconds(8);
            }
            yield return new WaitForSeconds(1);
            yield return null;
        }
    }
}
