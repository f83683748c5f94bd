namespace Assets.Game.Common
{
    /// <summary>
    /// Texts of the common error dialogs and the scene that errors go back to.
    /// </summary>
    public static class ErrorSettings
    {
        public const string ERROR_TITLE = "エラー";
        public const string COMMON_CONNECTION_ERROR_MESSAGE = "通信エラーが発生しました。\nタイトルに戻ります。";
        public const string GO_TO_TITLE_SCENE = "TitleScene";
    }
}
