using UnityEngine;


/// <summary>
/// Field names match the eBtnList members. The fields are public, so they serialize with or without
/// SerializeField.
/// </summary>
public class MyroomUIObject : MonoBehaviour {

    /// <summary>
    /// ストーリー
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Story_Btn;
    /// <summary>
    /// アリーナ
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Arena_Btn;
    /// <summary>
    /// ショップ
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Shop_Btn;
    /// <summary>
    /// ガチャ
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Gatya_Btn;
    /// <summary>
    /// キャラクター
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Character_Btn;
    /// <summary>
    /// 生成
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Generation_Btn;
    /// <summary>
    /// メニュー
    /// </summary>
    [SerializeField]
    public Assets.UI.Button.UIButton Menu_Btn;

    /// <summary>
    /// テスト用数字
    /// </summary>
    [SerializeField]
    public UINumber Test_Number;
}
