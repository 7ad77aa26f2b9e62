/*
 * Covers the single-player level flow: music, the level-select button, the finish trigger and its
 * end screen, the game-over and reset panels, and character unlocks. GameController.instance, set
 * up by Host.Boot, carries world, level, score and lives between these pieces. The tests seed it
 * through Game() and store best scores in PlayerPrefs under keys such as W1L2. After each button
 * method they check the resulting controller state, active scene and time scale.
 */
using GoogleMobileAds.Api;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// Writes straight into the shared controller so a test can start mid-game without loading a
    /// level first.
    /// </summary>
    static GameController Game(int world, int level, int levels, int score)
    {
        GameController game = GameController.instance;
        game.currentWorld = world;
        game.currentLevelId = level;
        game.currentWorldNumberOfLevels = levels;
        game.CurrentScore = score;
        return game;
    }

    [Fact]
    public void MusicPlaysAClipFromResourcesUnlessSoundIsOff()
    {
        Host.Boot();
        AudioManager music = Host.Make<AudioManager>("Music");
        Engine.Step();
        AudioSource source = music.GetComponent<AudioSource>();
        // The clip and the 0.7 volume both come from the manager itself; the test only adds the
        // object.
        Assert.Equal("Silence", source.clip.name);
        Assert.Equal(0.7f, source.volume);
        Assert.True(source.isPlaying);

        // With Sound off, a new manager leaves its source disabled.
        GameController.instance.Sound = false;
        AudioManager quiet = Host.Make<AudioManager>("Music");
        Engine.Step();
        Assert.False(quiet.GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void LevelButtonShowsItsBestScoreAndStartsTheLevel()
    {
        Host.Boot();
        PlayerPrefs.SetInt("W1L2", 7);
        World world = Host.Make<World>("World");
        world.WorldId = 1;
        world.NumberOfLevels = 3;
        // The object's name, 2, is the number shown on the button and the level part of the W1L2
        // best-score key; the stored 7 is shown out of 20.
        Level level = Host.Make<Level>("2");
        level.world = world;
        level.UiText = Host.Make<Text>();
        level.scoreText = Host.Make<Text>();
        level.gameObject.AddComponent<Button>();
        Engine.Step();
        Assert.Equal("2", level.UiText.text);
        Assert.Equal("7/20", level.scoreText.text);

        // Score 9 and one life stand for a run in progress, and time is paused; the click must
        // replace all of these.
        GameController game = Game(0, 0, 0, 9);
        game.lifes = 1;
        Time.timeScale = 0;
        level.GetComponent<Button>().onClick.Invoke();
        // The order is world, level id, level count taken from the World, score, and lives.
        Assert.Equal(new[] { 1, 2, 3, 0, 3 }, new[] { game.currentWorld, game.currentLevelId, game.currentWorldNumberOfLevels, game.CurrentScore, game.lifes });
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("W1L2", Host.Scene());
    }

    [Fact]
    public void FinishScoresOnceKeepsTheBetterBestAndShowsTheEndScreen()
    {
        // Runs once with a stored best below the new score and once with one above it.
        foreach (int best in new[] { 3, 9 })
        {
            Host.Boot();
            GameController game = Game(1, 2, 3, 4);
            PlayerPrefs.SetInt("W1L2", best);
            EndLevelText finish = Host.Make<EndLevelText>("Finish");
            finish.Ui = Host.Prefab<EndLevelUI>("EndLevelCanvas").gameObject;
            Engine.Step();
            // Two player contacts still score only once, 4 to 5, and the stored best becomes the
            // larger of the old best and the new score.
            finish.gameObject.SendMessage("OnTriggerEnter", Host.Make<Collider>("Player"));
            finish.gameObject.SendMessage("OnTriggerEnter", Host.Make<Collider>("Player"));
            Assert.Equal(5, game.CurrentScore);
            Assert.Equal(best > 5 ? best : 5, PlayerPrefs.GetInt("W1L2", 0));
            // The prefab is inactive and so is not found, which makes the single EndLevelUI the
            // one copy shown.
            Assert.Single(Object.FindObjectsOfType<EndLevelUI>());
        }
    }

    static EndLevelUI EndScreen()
    {
        EndLevelUI ui = Host.Make<EndLevelUI>("EndLevelCanvas");
        ui.score = Host.Make<Text>();
        return ui;
    }

    [Fact]
    public void EndScreenShowsTheScoreAndLeadsOn()
    {
        Host.Boot();
        GameController game = Game(1, 2, 3, 5);
        SceneManager.LoadScene("W1L2");
        EndLevelUI ui = EndScreen();
        Engine.Step();
        // Score 5 is shown out of 20. PlayNext from level 2 of 3 loads W1L3, and a second screen,
        // once the last level is reached, returns to MainMenu.
        Assert.Equal("5/20", ui.score.text);
        ui.PlayNext();
        Assert.Equal("W1L3", Host.Scene());
        EndScreen().PlayNext();
        Assert.Equal("MainMenu", Host.Scene());

        SceneManager.LoadScene("W1L3");
        game.lifes = 1;
        ui = EndScreen();
        // Restart reloads the current scene, restores 3 lives and destroys its own screen.
        ui.Restart();
        Assert.False(ui);
        Assert.Equal("W1L3", Host.Scene());
        Assert.Equal(3, game.lifes);
        EndScreen().GoToMenu();
        Assert.Equal("MainMenu", Host.Scene());
        // spp2 opens the game's Play Store page.
        EndScreen().spp2();
        Assert.StartsWith("https://play.google.com/store/apps/details?id=", Application.openedURL);
    }

    [Fact]
    public void GameOverRevivesWithTwoLivesOrLeavesTheLevel()
    {
        Host.Boot();
        SceneManager.LoadScene("W1L2");
        PauseMenu pause = Host.PauseMenu();
        GameOverCanvas canvas = Host.GameOver();
        Engine.Step();
        Assert.True(canvas.rewButton.activeSelf);
        GameController.instance.lifes = 0;
        // Revive sets 2 lives, and the pause menu's hearts follow. The canvas stays through 45
        // steps and is gone by 55.
        canvas.Revive();
        Assert.Equal(2, GameController.instance.lifes);
        Assert.Equal(new[] { true, true, false }, pause.hearts.Select(h => h.activeSelf));
        Engine.Step(45);
        Assert.True(canvas);
        Engine.Step(10);
        Assert.False(canvas);

        GameController.instance.CurrentScore = 4;
        // Restart from game over reloads the same level with 3 lives and score 0.
        Host.GameOver().Restart();
        Assert.Equal("W1L2", Host.Scene());
        Assert.Equal(new[] { 3, 0 }, new[] { GameController.instance.lifes, GameController.instance.CurrentScore });
        Host.GameOver().Menu();
        Assert.Equal("MainMenu", Host.Scene());
    }

    [Fact]
    public void ReviveButtonHiddenWithoutARewardedAd()
    {
        Host.Boot();
        // Without a loaded rewarded video, the revive button starts hidden.
        RewardBasedVideoAd.Instance.loaded = false;
        GameOverCanvas canvas = Host.GameOver();
        Engine.Step();
        Assert.False(canvas.rewButton.activeSelf);

        // With no AdControl left, the button also stays hidden, and Revive must still run without
        // throwing.
        Object.Destroy(Object.FindObjectOfType<AdControl>());
        GameOverCanvas noAds = Host.GameOver();
        Engine.Step();
        Assert.False(noAds.rewButton.activeSelf);
        noAds.Revive();
    }

    [Fact]
    public void ConfirmResetRestartsTheLevelOrCancels()
    {
        Host.Boot();
        SceneManager.LoadScene("W1L2");
        GameController game = Game(1, 2, 3, 4);
        game.lifes = 1;
        Time.timeScale = 0;
        ConfirmResetLevel panel = Host.Make<ConfirmResetLevel>("ConfirmReset");
        // Cancel only hides the panel. Restart resets score and lives, unpauses time, reloads W1L2
        // and destroys the panel.
        panel.Cancel();
        Assert.False(panel.gameObject.activeSelf);
        panel.Restart();
        Assert.Equal(new[] { 0, 3 }, new[] { game.CurrentScore, game.lifes });
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("W1L2", Host.Scene());
        Assert.False(panel);
    }

    [Fact]
    public void OnlyUnlockedCharactersCanBePicked()
    {
        Host.Boot();
        // Only Ninja has its unlock key set to 1. The Robot selector has no Button, yet it still
        // reports itself locked.
        PlayerPrefs.SetInt("Ninja", 1);
        Button locked = Character("Pirate").gameObject.AddComponent<Button>();
        Button unlocked = Character("Ninja").gameObject.AddComponent<Button>();
        CharacterSelector bare = Character("Robot");
        Engine.Step();
        Assert.False(locked.interactable);
        Assert.True(unlocked.interactable);
        Assert.False(bare.unlocked);
    }

    static CharacterSelector Character(string name)
    {
        CharacterSelector selector = Host.Make<CharacterSelector>(name);
        selector.characterName = name;
        return selector;
    }
}
