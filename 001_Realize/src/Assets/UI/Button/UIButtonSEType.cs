/*
 * Sound-effect categories a UI button can play, picked by the kind of action. None (0) plays
 * nothing.
 */
using UnityEngine;

namespace Assets.UI.Button
{
    [System.Serializable]
    public enum UIButtonSEType
    {
        None = 0,       // 再生しない
        Positive,       // そのまま押してOK系のボタンに鳴らす音
        Negative,       // キャンセルやジャンル変更系のボタンに鳴らす音
        BigOk,          // 宣言系の最終決定ボタンに鳴らす音
        QuestStart,     // クエスト開始系の音        
    }
}
