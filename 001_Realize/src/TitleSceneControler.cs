using System.Collections;
using Assets.API.User;
using Assets.Game.MainMenu.Login;
using Assets.Game.Tutorial;
using Assets.UI.MoveScene;
using Realize.Net.Api;
using Realize.Net.Model;
using UnityEngine;

/// <summary>
/// The title (boot) scene: the asset loader, security keys, a new user's entry (or take-over by UUID) when no UUID is saved, login,
/// the user's box (heroes, weapons, accessories), then the main menu.
/// </summary>
public class TitleSceneControler : SceneControlerBase
{
    [SerializeField]
    private UserCreate userCreate = null;

    public LoginSession Session { get; private set; }

    public override IEnumerator SetupSceneUnique()
    {
        userCreate.gameObject.SetActive(false);
        StartCoroutine(LoginFlow());
        yield break;
    }

    IEnumerator LoginFlow()
    {
        // Setup ends before the fade-in of the change that opened this scene.
        yield return new WaitWhile(() => SingletonMonoBehaviour<ChangeNextScene>.Instance.IsChanging);
        // The asset loader, once at boot, before the screens that load models.
        yield return AssetBundles.ABLoader.Init();
        Session = new LoginSession();

        yield return Session.RequestSecuritKeyGet();
        // A cancel is already on its way back to this scene; a game error waits on its dialog.
        if (IsStopped()) yield break;

        if (!Uuid.hasUuid)
        {
            yield return NewUser();
        }

        yield return Session.Login();
        // An OAuth error means the token has to be made again: one more try.
        if (Session.isOAuthError)
        {
            yield return Session.Login();
        }
        if (!Session.isLoginSucceeded) yield break;

        var box = BoxApi.BoxIndex(new BoxIndexRequest());
        yield return box.WaitForDone();
        if (box.IsError)
        {
            UIControler.Instance.OpenGameError(box);
            yield break;
        }
        var user = SingletonMonoBehaviour<ApiUser>.Instance;
        user.UpdateTHeros(box.response.THeros);
        user.UpdateTWeapons(box.response.TWeapons);
        user.UpdateTAccessory(box.response.TAccessorys);
        SingletonMonoBehaviour<ChangeNextScene>.Instance.ChangeNext("MyroomScene");
    }

    IEnumerator NewUser()
    {
        new GameObject("TutorialStartupFlow").AddComponent<TutorialStartupFlow>();
        string takeOverUuid = null;
        userCreate.gameObject.SetActive(true);
        userCreate.Setup();
        userCreate.onUuidTakeOver = uuid => takeOverUuid = uuid;
        yield return new WaitUntil(() => userCreate.isDone || takeOverUuid != null);
        if (takeOverUuid != null)
        {
            Uuid.SetSavedUuid(takeOverUuid);
        }
        userCreate.gameObject.SetActive(false);
    }

    static bool IsStopped()
    {
        return SingletonMonoBehaviour<Assets.UI.Dialog.DialogControler>.Instance.isShowDialog
            || SingletonMonoBehaviour<ChangeNextScene>.Instance.IsChanging;
    }
}
