/*
 * Drives the ad scripts through the stubbed ad SDKs and checks what the stubs record: scheduled
 * interstitials, which are shown once each and loaded again; none for paid players; a rewarded ad
 * that gives lives; the GreedyGame campaign and banner; and no agent off Android.
 */
using System.IO;
using System.Text.RegularExpressions;
using GoogleMobileAds.Api;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AdTests
{
    const string Base = "YOUR_INTERSTITIAL_AD_UNIT_ID", One = "YOUR_INTERSTITIAL_1_AD_UNIT_ID", Fifteen = "YOUR_INTERSTITIAL_15_AD_UNIT_ID";

    [Fact]
    public void InterstitialsLoadOnScheduleShowOneACallAndLoadAgain()
    {
        AdControl ads = Host.Boot().GetComponent<AdControl>();
        Assert.Equal(new[] { Base }, InterstitialAd.requested);
        // 1250 frames of 0.02 s are 25 seconds of game time, by which the two further units are
        // expected to have been requested.
        Engine.Step(1250);
        Assert.Equal(new[] { Base, One, Fifteen }, InterstitialAd.requested);
        // Four calls but only three shows: a stub interstitial shows once per load and only three
        // are loaded. The expected order is the reverse of the requests.
        for (int i = 0; i < 4; i++) ads.TryShowAd();
        Assert.Equal(new[] { Fifteen, One, Base }, InterstitialAd.shown);
        // Another 30 seconds (1500 frames) is expected to bring three more requests, six in all,
        // and so one more show.
        Engine.Step(1500);
        Assert.Equal(6, InterstitialAd.requested.Count);
        ads.TryShowAd();
        Assert.Equal(4, InterstitialAd.shown.Count);
    }

    [Fact]
    public void PaidPlayersGetNoInterstitials()
    {
        AdControl ads = Host.Boot().GetComponent<AdControl>();
        GameController.instance.paid = true;
        ads.TryShowAd();
        Assert.Empty(InterstitialAd.shown);

        // Engine.Reset clears every stub's record. The second half therefore checks the scheduled
        // loads on their own, with paid set before any frame runs.
        Engine.Reset();
        Host.Bootstrap();
        GameController.instance.paid = true;
        Engine.Step(1250);
        Assert.Empty(InterstitialAd.requested);
    }

    [Fact]
    public void RewardedAdRevivesAndLoadsAgain()
    {
        AdControl ads = Host.Boot().GetComponent<AdControl>();
        Assert.True(ads.isRewardedLoaded());
        Host.PauseMenu();
        Host.GameOver();
        Engine.Step();
        GameController.instance.lifes = 0;
        ads.ShowRewarded();
        Assert.Equal(2, GameController.instance.lifes);
        Assert.True(ads.isRewardedLoaded());

        Object.Destroy(ads);
        ads = Host.Make<AdControl>("Ads");
        Engine.Step();
        // The stub's Debug.Log writes to the console, so swapping Console.Out captures its lines;
        // exactly one request is expected from this single call.
        TextWriter console = System.Console.Out;
        StringWriter log = new StringWriter();
        System.Console.SetOut(log);
        ads.ShowRewarded();
        System.Console.SetOut(console);
        Assert.Single(Regex.Matches(log.ToString(), "Rewarded ad requested"));
    }

    [Fact]
    public void GreedyGameCampaignAndItsRenderer()
    {
        GreedyGameAd greedy = Host.Boot().GetComponent<GreedyGameAd>();
        Assert.True(greedy.available);
        Assert.Equal("stand-in-campaign", greedy.campID);
        greedy.onError("no fill");
        Assert.False(greedy.available);

        // With timeScale 0 the stub's scaled time stands still while real time moves on, yet the
        // image is expected to appear between frames 10 and 15.
        Time.timeScale = 0;
        GGRendererUI renderer = Host.Make<GGRendererUI>("Banner");
        Image image = renderer.gameObject.AddComponent<Image>();
        renderer.defaultTexture = new Texture2D(64, 32);
        renderer.unitId = "float-1";
        Engine.Step(10);
        Assert.False(image.enabled);
        Engine.Step(5);
        Assert.True(image.enabled);
        Assert.Same(renderer.defaultTexture, image.sprite.texture);
        renderer.GetComponent<Button>().onClick.Invoke();
        Assert.Equal("float-1", GreedyGameAgent.Instance.engagementWindow);
        // Destroying the object runs OnDestroy on each of its components, which is where the
        // renderer is expected to unregister.
        Object.Destroy(renderer.gameObject);
        Assert.Empty(GreedyGameAgent.Instance.registered);
    }

    [Fact]
    public void NoAgentOffAndroidAndNoButtonWhenNative()
    {
        Engine.Reset();
        Application.platform = RuntimePlatform.WindowsEditor;
        GreedyGameAd greedy = Host.Bootstrap().GetComponent<GreedyGameAd>();
        Engine.Step();
        Assert.Null(GreedyGameAgent.Instance.listener);
        Assert.False(greedy.available);

        GGRendererUI native = Host.Make<GGRendererUI>("Native");
        native.gameObject.AddComponent<Image>();
        native.native = true;
        Engine.Step();
        Assert.Null(native.GetComponent<Button>());
    }
}
