/*
 * Tests the two-runner race: the start countdown, the finish line that tells the player's crossing
 * from the ghost's, and the end screen's replay and menu buttons with their ad calls. Each test
 * rebuilds the race scene through Race(). Runners cross by sending OnTriggerEnter to the
 * EndLineTrigger with a collider tagged Player or Ghost.
 */
using GoogleMobileAds.Api;
using GreedyGame.Runtime;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class RaceTests
{
    // The race scene: the controller, the recorder with its two end screens and the finish line.
    static MultiplayerController Race()
    {
        // Booting first means a second Race() call in one test starts without the earlier race's
        // screens.
        Host.Boot();
        SceneManager.LoadScene("Race");
        MultiplayerController mpc = Host.Make<MultiplayerController>("Multiplayer");
        MultiplayerInfoRecorder recorder = Host.Make<MultiplayerInfoRecorder>("Recorder");
        recorder.victoryScreen = Host.Prefab<EndMultiplayerUI>("Victory").gameObject;
        recorder.victoryScreen.GetComponent<EndMultiplayerUI>().victory = true;
        recorder.defeatScreen = Host.Prefab<EndMultiplayerUI>("Defeat").gameObject;
        Host.Make<EndLineTrigger>("EndLine");
        Engine.Step();
        return mpc;
    }

    static void Cross(string tag)
    {
        Collider runner = Host.Make<Collider>(tag);
        // The trigger tells runners apart by tag, so the tag is set as well as the name.
        runner.gameObject.tag = tag;
        Object.FindObjectOfType<EndLineTrigger>().gameObject.SendMessage("OnTriggerEnter", runner);
    }

    [Fact]
    public void CountdownStartsTheRace()
    {
        MultiplayerController mpc = Race();
        CountdownController countdown = Host.Make<CountdownController>("Countdown");
        countdown.text = Host.Make<Text>();
        Engine.Step();
        // The 3-second clock drops 0.2 over 10 steps. The state stays WAITING_FOR_STARTING until
        // the countdown destroys itself and starts the race.
        Assert.Equal("3.0", countdown.text.text);
        Assert.Equal(Enums.GAME_STATE.WAITING_FOR_STARTING, mpc.state);
        Engine.Step(10);
        Assert.Equal("2.8", countdown.text.text);
        Engine.Step(140);
        Assert.False(countdown);
        Assert.Equal(Enums.GAME_STATE.STARTED, mpc.state);
    }

    [Fact]
    public void FinishLineEndsTheRunOnceWithVictoryOrDefeat()
    {
        MultiplayerController mpc = Race();
        // A ghost crossing first only marks the other runner as finished. The player's later
        // crossing ends the game in defeat, and a second crossing adds no screen.
        Cross("Ghost");
        Assert.True(mpc.hasOtherFinished);
        Cross("Player");
        Cross("Player");
        Assert.Equal(Enums.GAME_STATE.GAME_OVER, mpc.state);
        Assert.False(Assert.Single(Object.FindObjectsOfType<EndMultiplayerUI>()).victory);

        Race();
        Cross("Player");
        Assert.True(Assert.Single(Object.FindObjectsOfType<EndMultiplayerUI>()).victory);
    }

    [Fact]
    public void RaceEndScreenCountsTheVictoryAndReplaysOrLeaves()
    {
        bool sawAd = false, sawRace = false;
        // The interstitial shows on some replays and not on others, so up to 64 races are run
        // until both outcomes have been seen.
        for (int i = 0; i < 64 && !(sawAd && sawRace); i++)
        {
            MultiplayerController mpc = Race();
            Cross("Player");
            Engine.Step();
            Assert.Equal(1, PlayerPrefs.GetInt("Victories", 0));
            EndMultiplayerUI screen = Object.FindObjectOfType<EndMultiplayerUI>();
            // These values are set so that Replay is seen to reset them to false and 3.
            mpc.hasOtherFinished = true;
            mpc.TimeToStart = 0;
            screen.Replay();
            Assert.Null(Object.FindObjectOfType<MultiplayerInfoRecorder>());
            Assert.False(mpc.hasOtherFinished);
            Assert.Equal(3, mpc.TimeToStart);
            Assert.Equal(Enums.GAME_STATE.MENU, mpc.state);
            bool ad = InterstitialAd.shown.Count == 1;
            // When an ad is shown, the screen waits for a second Replay, which loads the race
            // without showing another ad.
            if (ad)
            {
                Assert.True(screen);
                screen.Replay();
                Assert.Single(InterstitialAd.shown);
            }
            sawAd |= ad;
            sawRace |= !ad;
            Assert.False(screen);
            Assert.Equal("Race", Host.Scene());
            // Each replay refreshes the GreedyGame event exactly once.
            Assert.Equal(1, GreedyGameAgent.Instance.eventRefreshes);
        }
        Assert.True(sawAd && sawRace);

        MultiplayerController left = Race();
        // Ending the run without any crossing still brings up a screen, whose GoMenu returns to
        // the MENU state and the MenuMultiplayer scene.
        Object.FindObjectOfType<MultiplayerInfoRecorder>().EndRun();
        Object.FindObjectOfType<EndMultiplayerUI>().GoMenu(0);
        Assert.Equal(Enums.GAME_STATE.MENU, left.state);
        Assert.Equal("MenuMultiplayer", Host.Scene());
    }
}
