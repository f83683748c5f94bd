/*
 * Creates the scene for a given ID through the base class, passing an empty list of scenes to
 * delete.
 */
using UnityEngine;
using Assets.UI.MoveScene;

public class MainMenuControler : CategorySceneConntrollerBace
{
    readonly string[] _deleteSceneName =
    {
    };



    public override void ChangeNextScene(int id)
    {
        this.ExcuteCreateScene(id, this._deleteSceneName);
    }
}
