namespace Realize.Net.Photon
{
    /// <summary>
    /// GuildUpdate is 1 and the next members count up to ChatLog at 7. NgWordEvent is fixed at 19,
    /// so a member added after ChatLog without a number takes 8.
    /// </summary>
    public enum ChatEvCode : byte
    {
        /// <summary>
        /// ギルド情報更新イベント
        /// </summary>
        GuildUpdate = 1,
        /// <summary>
        /// 発言
        /// </summary>
        ChatSend,
        /// <summary>
        /// 発言削除
        /// </summary>
        ChatDelete,
        /// <summary>
        /// XSS通報
        /// </summary>
        ChatReport,
        /// <summary>
        /// ギルドマスターバトル開始イベント
        /// </summary>        
        GvGEvent,
        /// <summary>
        /// エリアマスターバトル開始イベント
        /// </summary>        
        GvEEvent,
        /// <summary>
        /// ログ情報
        /// </summary>
        ChatLog,
        /// <summary>
        /// NGワードに引っかかった場合の返信
        /// </summary>
        NgWordEvent = 19
    }
}
