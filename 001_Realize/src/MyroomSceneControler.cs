/*
 * Sets up the my-room scene. The menu buttons come from MyroomUIObject and are each registered
 * with an eBtnList ID. Presses go through OnClick to OnBtnCB, which forwards the ID to
 * MainMenuControler.ChangeNextScene. SetupSceneUnique also prepares the CharactorOperator
 * singleton and clears the scene history stack.
 */
using UnityEngine;
using System.Collections;

public class MyroomSceneControler : SceneControlerBase
{

    
    /// <summary>
    /// Values after None start at 1, in the same order as the button array in SetupButton; MAX sits
    /// one past the last button.
    /// </summary>
    public enum eBtnList
    {
        None = 0,

        Story_Btn,
        Arena_Btn,
        Shop_Btn,
        Gatya_Btn,
        Character_Btn,
        Generation_Btn,
        Menu_Btn,

        MAX,
    }

    //ボタン押された時のコールバック
    public System.Action<eBtnList> OnBtnCB
    {
        get;
        set;
    }


    private CharactorOperator charaOpe;

    // Update is called once per frame
    void Update () {
    }


    public override IEnumerator SetupSceneUnique()
    {
        this.charaOpe = SingletonMonoBehaviour<CharactorOperator>.Instance;

        this.SetupButton();
        this.charaOpe.Setup();

        // 履歴を全部解放
        SingletonMonoBehaviour<Assets.UI.MoveScene.ChangeNextScene>.Instance.ClearPrevStack();


        yield return new WaitForEndOfFrame();
    }

    /// <summary>
    /// ボタン設定
    /// </summary>
    private void SetupButton()
    {
        var ui = FindObjectOfType<MyroomUIObject>();
        var buttons = new[] { ui.Story_Btn, ui.Arena_Btn, ui.Shop_Btn, ui.Gatya_Btn, ui.Character_Btn, ui.Generation_Btn, ui.Menu_Btn };
        for (int i = 0; i < buttons.Length; i++)
        {
            // Index i maps to enum value i + 1, so the array order must match eBtnList: index 0 is
            // Story_Btn (1) and index 2 is Shop_Btn (3).
            SingletonMonoBehaviour<Assets.UI.Button.UIButtonController>.Instance.SetupButton(buttons[i], (eBtnList)(i + 1), arg => this.OnClick((eBtnList)arg));
        }

        // The scene's menu changes to the scene of the pressed button.
        var menu = FindObjectOfType<MainMenuControler>();
        // The enum value is passed as the scene ID, so pressing Shop_Btn calls ChangeNextScene(3)
        // on the menu found at setup time.
        this.OnBtnCB = id => menu.ChangeNextScene((int)id);
    }


    /// <summary>
    /// キャラクター設定
    /// </summary>
    private void SetupCharactor()
    {
        Rect rect = new Rect(0f, 0f, 1f, 1f);
        // The camera sits 3.5 units above the character at (100, 100, 100) and 5 units toward
        // negative z. The 180° Y rotation turns the model to face negative z, toward the camera,
        // and the rect covers the full viewport. charaOpe must already be set by SetupSceneUnique.
        Vector3 camerapos = new Vector3(100f, 103.5f, 95f);
        Vector3 pos = new Vector3(100f, 100f, 100f);
        Vector3 rot = new Vector3(0f, 180f, 0f);
        Vector3 scale = new Vector3(2.50f, 2.50f, 2.50f);

        //プレイヤーのキャラクター作成
        this.charaOpe.CreateCharacter("ply0000_a00_body00_mdl", "Player001", CharactorOperator.ePlayerType.PlayerSpear);

        this.charaOpe.SetupCameraPos(camerapos);
        this.charaOpe.SetupCameraViewPortRect(rect);
        this.charaOpe.SetupCharacterPos(pos);
        this.charaOpe.SetupCharacterRot(rot);
        this.charaOpe.SetupCharacterScale(scale);
    }


    public void OnClick(eBtnList _btn)
    {
        switch (_btn)
        {
            case eBtnList.Story_Btn:
                break;
            case eBtnList.Arena_Btn:
                break;
            case eBtnList.Shop_Btn:
                break;
            case eBtnList.Gatya_Btn:
                break;
            case eBtnList.Character_Btn:
                break;
            case eBtnList.Generation_Btn:
                break;
            case eBtnList.Menu_Btn:
                break;
            default:
                break;
        }
        // No case in the switch does anything, so every press reaches OnBtnCB when it is set.
        if (this.OnBtnCB != null)
        {
            this.OnBtnCB(_btn);
        }
    }
}
