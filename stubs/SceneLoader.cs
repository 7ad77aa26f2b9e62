// Stand-in for the scene-transition package's loader: the scene loads at once, with no fade.
using UnityEngine.SceneManagement;

namespace KetosGames.SceneTransition
{
    public static class SceneLoader
    {
        public static void LoadScene(string sceneName) { SceneManager.LoadScene(sceneName); }
    }
}
