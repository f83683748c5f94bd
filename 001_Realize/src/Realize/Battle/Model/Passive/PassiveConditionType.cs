/*
 * Lists the trigger conditions a passive skill can check, each pinned to an explicit int value.
 * The Label text describes the condition, and the strings passed to
 * PassiveSkillConditionDescriptionAttritubes name, in order, the value slots that condition reads;
 * an empty attribute means no slot is used. Because every member sets its number explicitly,
 * adding, moving or reordering members leaves existing values unchanged, but changing a number
 * changes what any stored value means. Members come in families: fixed-time windows,
 * every-Nth-event cycles, threshold checks on HP, MP, buffs or score, distance checks around
 * heroes or towers, and one-shot event triggers.
 */
using System;

namespace Realize.Battle.Model.Passive
{
	/// <summary>
	/// パッシブ発動条件因子。
	/// 
	/// パッシブ発動判定に使用します。発動判定方法はPassiveJudgementに記述してください。<br />
	/// DB.Passiveに定義されているパッシブスキルのうち <br />
	/// condition{n}{Type, Value}に指定された項目のType部分にチェックを行い、指定された値に基づき、発動を判定するロジックが必要です。<br />
	/// クライアント、サーバー両方の世界にパッシブ発動判定方法を記述してください。
	/// </summary>
	public enum PassiveConditionType : int
	{
        /// <summary>
        /// The label says this condition is never met, so 0, the default value of the enum, always
        /// leaves a passive inactive.
        /// </summary>
        [Label("常時不成立")]
        [PassiveSkillConditionDescriptionAttritubes]
        None = 0,
        /// <summary>
        /// This and the next two members are labelled as reserved for server master settings and
        /// must not be used elsewhere.
        /// </summary>
        [Label("サーバー(master設定)用。使用禁止")]
        [PassiveSkillConditionDescriptionAttritubes]
        AnyTime = 1,
        [Label("サーバー(master設定)用。使用禁止")]
        [PassiveSkillConditionDescriptionAttritubes]
        RoleMatch = 2,
        [Label("サーバー(master設定)用。使用禁止")]
        [PassiveSkillConditionDescriptionAttritubes]
        StyleMatch = 3,
        /// <summary>
        /// These two split the remaining time at the same threshold, per their labels: with 60 s
        /// configured, TimeRestOver applies until 60 s remain and TimeRestUnder applies once the
        /// remaining time drops below 60 s.
        /// </summary>
        [Label("指定残り時間まで発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        TimeRestOver = 4,
        [Label("指定残り時間を切ったら発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        TimeRestUnder = 5,
        /// <summary>
        /// Cycle conditions take one count and, per the label, fire on each multiple of it: with a
        /// count of 3 they fire on the 3rd, 6th and 9th hit.
        /// </summary>
        [Label("攻撃ヒット回数ごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("ヒット回数")]
        OnAttackHitCycle = 6,
        [Label("スキルヒット回数ごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("ヒット回数")]
        OnSkillHitCycle = 7,
        [Label("指定回数モンスターを殺すごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("回数")]
        OnMonsterKillCycle = 8,
        [Label("指定回数ヒーローを殺すごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("回数")]
        OnHeroKillCycle = 9,
        [Label("指定回数死んだ後の復活時に起動")]
        [PassiveSkillConditionDescriptionAttritubes("回数")]
        OnSelfDeadCycle = 10,
        [Label("指定回数味方ヒーロが死ぬごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("回数")]
        OnAllyDeadCycle = 11,
        /// <summary>
        /// Two slots, a percentage and an absolute value, and the label says only one of them is
        /// set. The check is strictly below the threshold.
        /// </summary>
        [Label("HPが下限値未満になると起動（どちらか一方）")]
        [PassiveSkillConditionDescriptionAttritubes("下限値(%)", "下限値(直)")]
        HealthUnder = 12,
        [Label("MPが下限値未満になると起動（どちらか一方）")]
        [PassiveSkillConditionDescriptionAttritubes("下限値(%)", "下限値(直)")]
        MagicUnder = 13,
        /// <summary>
        /// Passes three nulls, unlike the empty attribute used elsewhere, yet this member also
        /// takes no value.
        /// </summary>
        [Label("クリティカル発生時に起動")]
        [PassiveSkillConditionDescriptionAttritubes(null, null, null)]
        OnHitCritical = 14,
        /// <summary>
        /// The label marks this as not used in the arena.
        /// </summary>
        [Label("(アリーナx)連続inブッシュ時間で起動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        BushTimeOver = 15,
        [Label("連続アイドリング時間で起動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        IdleTimeOver = 16,
        /// <summary>
        /// Takes a distance and then a head count. The condition is met when at least that many
        /// allies are inside the distance.
        /// </summary>
        [Label("指定距離内にいる味方が指定数以上なら起動")]
        [PassiveSkillConditionDescriptionAttritubes("距離", "人数")]
        NearAllyNumOver = 17,
        [Label("指定距離内にいる敵(hero)が指定数以上なら起動")]
        [PassiveSkillConditionDescriptionAttritubes("距離", "人数")]
        NearEnemyNumOver = 18,
        [Label("スキル起動直後の指定時間内発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        SkillUsedTimeUnder = 19,
        [Label("味方占拠時の占拠参加数が指定以上なら発動")]
        [PassiveSkillConditionDescriptionAttritubes("人数")]
        AllyTowerNumOver = 20,
        [Label("敵占拠時の占拠参加数が指定以上なら発動")]
        [PassiveSkillConditionDescriptionAttritubes("人数")]
        EnemyTowerNumOver = 21,
        [Label("占拠に時自分が参加していたら発動")]
        [PassiveSkillConditionDescriptionAttritubes(null, null, null)]
        OnSelfCaptured = 22,
        [Label("敵が占拠したら発動")]
        [PassiveSkillConditionDescriptionAttritubes(null, null, null)]
        OnEnemyCaptured = 23,
        [Label("中立刃晶の指定距離内にいれば発動")]
        [PassiveSkillConditionDescriptionAttritubes("距離")]
        NearNeutralTower = 24,
        [Label("味方刃晶の指定距離内にいれば発動")]
        [PassiveSkillConditionDescriptionAttritubes("距離")]
        NearAllyTower = 25,
        [Label("敵or中立刃晶の指定距離内にいれば発動")]
        [PassiveSkillConditionDescriptionAttritubes("距離")]
        NearEnemyTower = 26,
        [Label("占拠アクションすると発動")]
        [PassiveSkillConditionDescriptionAttritubes(null, null, null)]
        Capturing = 27,
        [Label("同時DEbuff数が指定数以上なら発動")]
        [PassiveSkillConditionDescriptionAttritubes("同時debuff数")]
        SelfDebuffNumOver = 28,
        [Label("同時buff数が指定数以上なら発動")]
        [PassiveSkillConditionDescriptionAttritubes("同時buff数")]
        SelfBuffNumOver = 29,
        /// <summary>
        /// These two members carry neither a Label nor a description attribute.
        /// </summary>
        OnSelfDebuff = 30,
        OnSelfBuff = 31,
        [Label("アイテムを取得したときに発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnGetBattleItem = 32,
        [Label("攻撃でダメージを受けた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnSelfDamaged = 33,
        [Label("味方スコアが指定点を超えた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes("比較スコア")]
        AllyScoreOver = 34,
        [Label("敵スコアが指定点を超えた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes("比較スコア")]
        EnemyScoreOver = 35,
        [Label("heroにダメージを与えた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnHitDamageHero = 36,
        [Label("monsterにダメージを与えた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnHitDamageMonster = 37,
        [Label("敵hero/monsterにダメージを与えた時に発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnHitDamageEnemy = 38,
        [Label("overtime中発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OverTime = 39,
        [Label("scoreモンスターを指定回数殺すごとに発動")]
        [PassiveSkillConditionDescriptionAttritubes("回数")]
        OnScoreMonsterKillCycle = 40,
        /// <summary>
        /// The second slot picks a skill by index 0, 1 or 2. With values 2 and 1, the condition
        /// fires on every second use of skill 1.
        /// </summary>
        [Label("指定回数指定スキルを使うごとに発動")]
        [PassiveSkillConditionDescriptionAttritubes("回数", "スキル番号(0,1,2)")]
        OnSkillUseCountCycle = 41,
        [Label("味方占拠時,towerの指定距離内lにいれば発動")]
        [PassiveSkillConditionDescriptionAttritubes("距離")]
        OnAllyCaptureNearMe = 42,
        [Label("指定スキルの指定回数ヒットごとに発動")]
        [PassiveSkillConditionDescriptionAttritubes("回数", "スキル番号(0,1,2)")]
        OnSpecificSkillHitCycle = 43,
        [Label("攻撃でダメージを指定回数うける毎に発動")]
        [PassiveSkillConditionDescriptionAttritubes("ダメージ回数")]
        OnSelfDamagedCycle = 44,
        [Label("モンスタースティール毎")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnMonsterSteal = 45,
        [Label("バックアタックとどめ時")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnKillByBackAttack = 46,
        /// <summary>
        /// Per its label, this forces the passive on whenever its effect is not already active.
        /// </summary>
        [Label("効果がないときに強制発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        IfNotActive = 47,
        /// <summary>
        /// Slot one is the skill index and slot two is left empty on purpose. Slot three is a time
        /// limit in seconds, and using another skill also ends the effect.
        /// </summary>
        [Label("指定スキル発動時のみ発動。他スキル発動もしくは設定時間で停止")]
        [PassiveSkillConditionDescriptionAttritubes("発動スキル番号(0,1,2)", "", "効果制限時間(s)")]
        OnSkillExclusive = 48,
        /// <summary>
        /// Three slots: a distance, a skill index and a chance in percent. Per the label, the skill
        /// must also be ready for the condition to fire.
        /// </summary>
        [Label("敵ヒーローから指定距離以内で物理攻撃された時、指定スキル発動可能なら、指定確率で発動")]
        [PassiveSkillConditionDescriptionAttritubes("距離", "スキル番号(0,1,2)", "発生率(%)")]
        OnHitByNearHeroAttack = 49,
        [Label("bush内のみ発動")]
        [PassiveSkillConditionDescriptionAttritubes]
        OnBush = 50,
        [Label("敵ヒーローに攻撃ヒット回数ごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("ヒット回数")]
        OnAttackHitHeroCycle = 51,
        [Label("敵モンスターに攻撃ヒット回数ごとに起動")]
        [PassiveSkillConditionDescriptionAttritubes("ヒット回数")]
        OnAttackHitMonsterCycle = 52,
        /// <summary>
        /// Members 53 to 60 repeat the elapsed-time and remaining-time checks separately for online
        /// and local battles. Each pair splits at its threshold, one member active before it and
        /// the other after it.
        /// </summary>
        [Label("onlineバトル指定時間経過後に発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        OnlineElapsedTimeOver = 53,
        [Label("onlineバトル指定時間まで発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        OnlineElapsedTimeUnder = 54,
        [Label("Localバトル指定時間経過後に発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        LocalElapsedTimeOver = 55,
        [Label("Localバトル指定時間まで発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        LocalElapsedTimeUnder = 56,
        [Label("onlineバトル指定残り時間まで発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        OnlineTimeRestOver = 57,
        [Label("onlineバトル指定残り時間を切ったら発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        OnlineTimeRestUnder = 58,
        [Label("Localバトル指定残り時間まで発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        LocalTimeRestOver = 59,
        [Label("Localバトル指定残り時間を切ったら発動")]
        [PassiveSkillConditionDescriptionAttritubes("時間(s)")]
        LocalTimeRestUnder = 60,
        /// <summary>
        /// This complements HealthUnder: HealthUnder fires below the threshold and HealthOver fires
        /// at or above it. With 30% set on both, HP at exactly 30% matches only HealthOver.
        /// </summary>
        [Label("HPが設定値以上になると起動（どちらか一方）")]
        [PassiveSkillConditionDescriptionAttritubes("設定値(%)", "設定値(直)")]
        HealthOver = 61,
        [Label("MPが設定値以上になると起動（どちらか一方）")]
        [PassiveSkillConditionDescriptionAttritubes("設定値(%)", "設定値(直)")]
        MagicOver = 62,
    }
}
