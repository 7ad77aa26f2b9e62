/*
 * Checks the game controller after boot. It should be the kept instance once the menu loads, and
 * should read its saved sound setting. Changing sound should flip and save it across every source,
 * and lives should be taken one at a time with a heart shown for each.
 */
using System.Linq;
using CnControls;
using UnityEngine;
using Xunit;

public class GameTests
{
    [Fact]
    public void BootLoadsTheMenuAndKeepsTheBootstrap()
    {
        Engine.Reset();
        // Made before the bootstrap and not kept, so the menu scene load is expected to destroy
        // it.
        Host.Make<AudioSource>("Built before the bootstrap");
        GameObject bootstrap = Host.Bootstrap();
        Engine.Step();
        Assert.Same(bootstrap.GetComponent<GameController>(), GameController.instance);
        Assert.True(CnInputManager.buttons.ContainsKey("Crouch"));
        Assert.True(GameController.instance.Sound);
        Assert.Equal("MainMenu", Host.Scene());
        Assert.Same(GameController.instance, Object.FindObjectOfType<GameController>());
        Assert.Null(Object.FindObjectOfType<AudioSource>());
        Assert.Equal("Stickman", GameController.instance.characterName);

        Engine.Reset();
        // Set after Reset, which wipes the prefs, so the boot reads a saved 0.
        PlayerPrefs.SetInt("Sound", 0);
        Host.Bootstrap();
        Engine.Step();
        Assert.False(GameController.instance.Sound);
    }

    [Fact]
    public void ChangeSoundFlipsSavesAndSwitchesEverySource()
    {
        Host.Boot();
        AudioSource music = Host.Make<AudioSource>(), effects = Host.Make<AudioSource>();
        GameController.instance.ChangeSound();
        Assert.False(GameController.instance.Sound);
        Assert.Equal(0, PlayerPrefs.GetInt("Sound", 1));
        Assert.False(music.enabled || effects.enabled);
        GameController.instance.ChangeSound();
        Assert.Equal(1, PlayerPrefs.GetInt("Sound", 0));
        Assert.True(music.enabled && effects.enabled);
    }

    [Fact]
    public void TakeLifeTakesOneAndShowsAHeartForEach()
    {
        Host.Boot();
        PauseMenu pause = Host.PauseMenu();
        GameController.instance.lifes = 3;
        // Starting from 3 lives, each call takes one. At 1 the hearts read on, off, off and the
        // game can still continue; at 0 all are off and it cannot.
        for (int lifes = 2; lifes >= 0; lifes--)
        {
            GameController.instance.TakeLife();
            Assert.Equal(lifes, GameController.instance.lifes);
            Assert.Equal(Enumerable.Range(0, 3).Select(i => i < lifes), pause.hearts.Select(h => h.activeSelf));
            Assert.Equal(lifes > 0, GameController.instance.CanContinue());
        }
    }
}
