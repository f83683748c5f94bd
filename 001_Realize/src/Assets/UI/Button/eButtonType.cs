namespace Assets.UI.Button
{
    public enum eButtonType
    {
        Init  = 0,  //処理なし
        /// <summary>
        /// This shares 0 with Init, so OnPush is 1 and Max is 4.
        /// </summary>
        OnClick = 0,    //ボタンを押した時
        OnPush,         //ボタンを押している時
        OnLongPush,     //ボタンを長押ししている時
        OnRelese,       //ボタンを離した時
        Max
    }
}
