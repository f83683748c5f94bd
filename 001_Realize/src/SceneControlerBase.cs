using UnityEngine;
using System.Collections;

/// <summary>
/// Root component of a scene: ChangeNextScene runs its setup when the scene starts and its teardown before the next one.
/// </summary>
public abstract class SceneControlerBase : MonoBehaviour
{
    protected virtual void Start()
    {
        var changer = SingletonMonoBehaviour<Assets.UI.MoveScene.ChangeNextScene>.Instance;
        changer.StartCoroutine(changer.SetupScene(this));
    }

    public virtual IEnumerator SetupSceneUnique()
    {
        yield break;
    }

    public virtual IEnumerator EndSceneUnique()
    {
        yield break;
    }
}
