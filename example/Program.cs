using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The engine's part for the first scene: the bootstrap object that every scene finds, a few frames,
// and the scene it leads to.
class Program
{
    static void Main()
    {
        GameObject bootstrap = new GameObject("Bootstrap");
        bootstrap.AddComponent<GameController>();
        bootstrap.AddComponent<AdControl>();
        bootstrap.AddComponent<GreedyGameAd>();
        Engine.Step(5);
        Console.WriteLine("Active scene: " + SceneManager.GetActiveScene().name);
    }
}
