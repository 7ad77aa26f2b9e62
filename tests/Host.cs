using UnityEngine;
using Xunit;

// The engine is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Builds objects as the game's scenes hold them.
static class Host
{
    // The first scene's object, which every later scene finds.
    public static GameObject Bootstrap()
    {
        GameObject bootstrap = new GameObject("Bootstrap");
        bootstrap.AddComponent<GameController>();
        bootstrap.AddComponent<AdControl>();
        bootstrap.AddComponent<GreedyGameAd>();
        return bootstrap;
    }

    // A new engine, booted into MainMenu.
    public static GameObject Boot()
    {
        Engine.Reset();
        GameObject bootstrap = Bootstrap();
        Engine.Step();
        return bootstrap;
    }

    public static T Make<T>(string name = "Object") where T : Component, new()
    {
        return new GameObject(name).AddComponent<T>();
    }

    // The host keeps a prefab as an inactive object.
    public static T Prefab<T>(string name) where T : Component, new()
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab.AddComponent<T>();
    }

    public static PauseMenu PauseMenu()
    {
        PauseMenu menu = Make<PauseMenu>("PauseMenu");
        menu.hearts = new[] { new GameObject("Heart"), new GameObject("Heart"), new GameObject("Heart") };
        return menu;
    }

    public static GameOverCanvas GameOver()
    {
        GameOverCanvas canvas = Make<GameOverCanvas>("GameOverCanvas");
        canvas.rewButton = new GameObject("ReviveButton");
        return canvas;
    }

    public static string Scene() { return UnityEngine.SceneManagement.SceneManager.GetActiveScene().name; }
}
