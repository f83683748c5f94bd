/*
 * Lists the events a timeline can raise, stored as a byte, so every value must fit in 0 to 255.
 * The string arguments to EnumParameterFields come in pairs: a parameter field name (effectName,
 * soundName or value) followed by its caption, and an empty attribute means the event takes no
 * parameters. Values jump from 6 to 10 and from 24 to 30. Several events come as start/end pairs
 * that toggle a state on and off.
 */
namespace Realize.Battle.Model
{
    /// <summary>
    /// タイムラインイベントのタイプです。
    /// </summary>
    public enum TimelineEventType : byte
    {
        /// <summary>
        /// 攻撃判定開始
        /// </summary>
        [Label("攻撃開始")]
        [EnumParameterFields("effectName", "rangedエフェクト名", "soundName", "攻撃ヒット時のSE名")]
        HitStart = 0,
        /// <summary>
        /// 攻撃判定終了
        /// </summary>
        [Label("攻撃終了")]
        [EnumParameterFields]
        HitEnd = 1,
        /// <summary>
        /// スキル攻撃Hit
        /// </summary>
        [Label("攻撃")]
        [EnumParameterFields("effectName", "rangedエフェクト名", "soundName", "攻撃ヒット時のSE名")]
        FlashHit = 2,
        /// <summary>
        /// 攻撃済みのキャラステイタスクリア
        /// </summary>
        [Label("ヒットキャラクリア")]
        [EnumParameterFields]
        HitListClear = 3,
        /// <summary>
        /// 通常攻撃のコンボ入力拒否
        /// </summary>
        [Label("コンボ入力拒否")]
        [EnumParameterFields]
        ComboInputLock = 4,
        /// <summary>
        /// 敵に向かって移動 更新停止
        /// </summary>
        [Label("ターゲットへ向く")]
        [EnumParameterFields]
        LookAtTarget = 5,
        /// <summary>
        /// This member has no Label, unlike its neighbours.
        /// </summary>
        [EnumParameterFields]
        CanNextMotion = 6,
        /// <summary>
        /// エフェクト射出イベント
        /// </summary>
        [Label("エフェクト射出")]
        [EnumParameterFields("effectName", "射出エフェクト名", "value", "射出yrot度")]
        EmitEffect = 10,
        /// <summary>
        /// 死亡エフェクト射出イベント
        /// </summary>
        [Label("死亡エフェクト射出")]
        [EnumParameterFields("soundName", "死亡エフェクト名")]
        EmitDeadEffect = 11,
        /// <summary>
        /// カメラふるふるイベント
        /// </summary>
        [Label("カメラシェイク")]
        [EnumParameterFields("effectName", "カメラshake設定名")]
        ActionCameraShake = 12,
        /// <summary>
        /// Se再生イベント
        /// </summary>
        [Label("SE鳴らす")]
        [EnumParameterFields("soundName", "鳴らすSE名")]
        PlaySe = 13,

        /// <summary>
        /// These three events mark when an additive effect is emitted, started and stopped, and the
        /// effect data itself is held on the element.
        /// </summary>
        [Label("特定のスキル効果の効果発生タイミング")]
        [EnumParameterFields]
        EmitAdditiveEffect = 14,// 効果の発生タイミング(射出など。要素に持たせる)
        [Label("特定のスキル効果の効果開始")]
        [EnumParameterFields]
        StartAdditiveEffect = 15,// 効果の開始(ガードなど。要素に持たせる)
        [Label("特定のスキル効果の効果終了")]
        [EnumParameterFields]
        StopAdditiveEffect = 16, // 効果停止(回復輪が消えるなど。要素に持たせる)
        /// <summary>
        /// 選択キャラひかり frame終わりで発動。通常攻撃の効果発生タイミングなど。
        /// </summary>
        [Label("攻撃フラッシュ")]
        [EnumParameterFields]
        AttackFlash = 17,

        /// <summary>
        /// From this point on, input can cancel the motion.
        /// </summary>
        [Label("移動/攻撃入力でキャンセル可能")]
        [EnumParameterFields]
        CanCancelByInput = 18,

        [Label("ロックオンターゲット再検索")]
        [EnumParameterFields]
        SearchLockonTarget = 19,

        /// <summary>
        /// Each Start event here is paired with the End value that follows it, so a timeline that
        /// raises a start needs the matching end to clear the state.
        /// </summary>
        [Label("見えない当たらない開始")]
        [EnumParameterFields]
        InvisibleStart = 20,

        [Label("見えない当たらない終わり")]
        [EnumParameterFields]
        InvisibleEnd = 21,

        [Label("すり抜け開始")]
        [EnumParameterFields]
        BodyAvoidStart = 22,

        [Label("すり抜け終わり")]
        [EnumParameterFields]
        BodyAvoidEnd = 23,

        /// <summary>
        /// The value field holds the display time of the alert.
        /// </summary>
        [Label("攻撃alert表示")]
        [EnumParameterFields("value", "表示時間")]
        AttackAlert = 24,

        /// <summary>
        /// Hide start and end take values 30 and 31, after the gap above 24.
        /// </summary>
        [Label("キャラhide開始")]
        [EnumParameterFields]
        BodyHideStart = 30,

        /// <summary>
        /// Ends the hide state set by BodyHideStart.
        /// </summary>
        [Label("キャラhide終わり")]
        [EnumParameterFields]
        BodyHideEnd = 31,

        /// <summary>
        /// ミサイル発射
        /// </summary>
        [Label("指定番号ミサイル射出")]
        [EnumParameterFields("effectName", "rangedエフェクト名", "value", "ミサイル番号(0,1,2,...)")]
        EmitMissleN = 32,
    }
}
