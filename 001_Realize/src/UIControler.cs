using Assets.Game.Common;
using Assets.UI.Dialog;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Master;
using UnityEngine;

/// <summary>
/// Common UI paths: back to the title, and the dialog for an error that the server answered.
/// </summary>
public class UIControler : SingletonMonoBehaviour<UIControler>
{
    /// <summary>MErrors.Type of an error the player can go on from; any other error goes back to the title.</summary>
    const int ContinuableErrorType = 1;

    public void ChangeNextSceneTitle()
    {
        var changer = SingletonMonoBehaviour<ChangeNextScene>.Instance;
        changer.ClearPrevStack();
        changer.ChangeNext(ErrorSettings.GO_TO_TITLE_SCENE, false);
    }

    public void OpenGameError(ApiRequest api)
    {
        string code = api.error != null ? api.error.ErrorCode : null;
        var errors = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MErrors>();
        var errorData = errors == null ? null : errors.Find(m => m.ErrorCode == code);
        bool toTitle = errorData == null || errorData.Type != ContinuableErrorType;
        Debug.Log("Game error " + code + " at " + api.path);
        SingletonMonoBehaviour<DialogControler>.Instance.OpenDialog(ErrorSettings.ERROR_TITLE, code, null, o =>
        {
            if (toTitle) ChangeNextSceneTitle();
        });
    }
}
