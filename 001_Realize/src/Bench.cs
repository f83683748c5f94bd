using UnityEngine.SceneManagement;

/// <summary>
/// Scene moves of the bench tool.
/// </summary>
public static class Bench {
    public const string menuSceneName = "_BenchMenuScene";

    public static void BackToMenuScene() {
        SceneManager.LoadScene(menuSceneName);
    }
}
