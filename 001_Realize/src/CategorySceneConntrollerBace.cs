using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Switches among the scenes of one category; the scene for each id is set in the scene data.
/// </summary>
public abstract class CategorySceneConntrollerBace : MonoBehaviour
{
    [SerializeField]
    public string[] sceneNames = new string[0];

    public abstract void ChangeNextScene(int id);

    /// <summary>
    /// Unloads the listed scenes that are open beside the current one, then changes to the scene of id.
    /// </summary>
    protected void ExcuteCreateScene(int id, string[] unloadSceneNames)
    {
        if (id < 0 || id >= sceneNames.Length || string.IsNullOrEmpty(sceneNames[id]))
        {
            Debug.LogWarning("CategoryScene: no scene for id " + id);
            return;
        }
        foreach (var name in unloadSceneNames)
        {
            if (SceneManager.GetSceneByName(name).isLoaded) SceneManager.UnloadSceneAsync(name);
        }
        SingletonMonoBehaviour<Assets.UI.MoveScene.ChangeNextScene>.Instance.ChangeNext(sceneNames[id]);
    }
}
