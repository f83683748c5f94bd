/*
 * Lists the effects a passive skill applies once its condition holds, each pinned to an explicit
 * int value. Labels describe the effect, and the strings passed to
 * PassiveSkillEffectDescriptionAttritubes name, in order, the value slots the effect reads. An
 * empty string leaves that slot unused. Values 1 to 10 are master-only base stats, 11 to 19 are
 * unassigned, and stat boosts begin at 20. Because the numbers are explicit, the declaration order
 * has no effect on any value.
 */
using System;

namespace Realize.Battle.Model.Passive
{
	/// <summary>
	/// パッシブ発動効果因子。
	/// 
	/// パッシブ発動効果に使用します。発動後の効果を実装したロジックが必要です。<br />
	/// DB.Passiveに定義されているパッシブスキルのうち effect{n}{Type, Value}に指定された項目のType部分にチェックを行い、指定された値に基づき、<br />
	/// 効果を発動させるロジックが必要です。<br />
	/// クライアント、サーバー両方の世界にパッシブ発動効果方法を記述してください。<br />
	/// 特に数値に影響が出る要素なので、クライアント、サーバー、DBの数値整合性は重要です。
	/// </summary>
	public enum PassiveEffectType : int
	{
        /// <summary>
        /// Zero is the enum default, and its label says it has no effect.
        /// </summary>
        [Label("無設定。何の効果もなし。")]
        [PassiveSkillEffectDescriptionAttritubes]
        None = 0,
        /// <summary>
        /// Values 1 to 10 are labelled master-only and must not be used elsewhere.
        /// </summary>
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseVitality = 1,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseIntelligence = 2,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseAtk = 3,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseDef = 4,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseMAtk = 5,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseMDef = 6,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseCapture = 7,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseMovingSpeed = 8,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseCriticalPer = 9,
        [Label("マスターのみ。使用禁止")]
        [PassiveSkillEffectDescriptionAttritubes]
        BaseCriticalDmg = 10,
        /// <summary>
        /// Stat boosts from 20 to 29 share the same three slots: a percentage rate, a flat addition
        /// and a duration.
        /// </summary>
        [Label("Healthアップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        HpUp = 20,
        [Label("Healthリジェネアップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        HpRegeneUp = 21,
        [Label("Magic")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        MpUp = 22,
        [Label("Magicリジェネアップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        MpRegeneUp = 23,
        [Label("速度アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        MovingSpeedUp = 24,
        [Label("攻撃アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        AttackUp = 25,
        [Label("魔法攻撃アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        MAttackUp = 26,
        [Label("防御アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        DefenseUp = 27,
        [Label("魔法防御アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        MDefenseUp = 28,
        [Label("占拠力アップ")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "効果時間")]
        CaptureUp = 29,
        [Label("未実装")]
        [PassiveSkillEffectDescriptionAttritubes]
        Stealth = 30,

        /// <summary>
        /// The amount restored is rate times max HP plus the flat value, spread over the given
        /// time. For example, 10% with +50 on 1000 max HP gives 150 in total.
        /// </summary>
        [Label("Healthを指定時間で回復 = 倍率 * HPmax + 加算値")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "かかる時間")]
        Heal = 31,
        [Label("Magicを指定時間で回復 = 倍率 * MPmax + 加算値")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "加算値", "かかる時間")]
        MagicHeal = 32,
        /// <summary>
        /// Only the third slot, the duration, is read. The first two are empty captions.
        /// </summary>
        [Label("通常攻撃無効化")]
        [PassiveSkillEffectDescriptionAttritubes("", "", "効果時間")]
        AvoidAttack = 33,
        [Label("スキル攻撃無効化")]
        [PassiveSkillEffectDescriptionAttritubes("", "", "効果時間")]
        AvoidSkill = 34,
        [Label("全攻撃無効化")]
        [PassiveSkillEffectDescriptionAttritubes("", "", "効果時間")]
        AvoidAll = 35,
        [Label("未実装")]
        [PassiveSkillEffectDescriptionAttritubes]
        SkillCostReduce = 36,
        [Label("未実装")]
        [PassiveSkillEffectDescriptionAttritubes]
        DamageUpMonster = 38,
        [Label("未実装")]
        [PassiveSkillEffectDescriptionAttritubes]
        DamageUpHero = 39,
        [Label("未実装")]
        [PassiveSkillEffectDescriptionAttritubes]
        DodgeCoolDownReduce = 40,
        /// <summary>
        /// Declared after 40, but its value 37 fills the gap between 36 and 38. Give either a
        /// percentage or seconds, not both.
        /// </summary>
        [Label("全スキルクールダウン強制経過。率と秒どちらか一方を指定")]
        [PassiveSkillEffectDescriptionAttritubes("経過時間率(%)", "経過時間(秒)")]
        SkillCoolDownReduce = 37,	// ヒーローの全スキルのクールダウンを%で指定した秒数経過済みにして    全スキルを撃てるようにする。
        /// <summary>
        /// The skill index goes in slot one, and the other two slots are empty.
        /// </summary>
        [Label("次の射出スキルをnextにする。")]
        [PassiveSkillEffectDescriptionAttritubes("スキル番号(0,1,2)", "", "")]
        SwitchToSubActiveSkill = 41,        // 次に発動するスキルを、指定した効果の対象とする。
        [Label("しばらく刃晶のminimap視界を得る.")]
        [PassiveSkillEffectDescriptionAttritubes("", "", "時間(s)")]
        EnableTowerSight = 42,				// しばらく、占拠刃晶のMINIMAP視界を得る
        [Label("スキルがヒットしたらnextを発動する。nextがpositionならヒット位置に出る。")]
        [PassiveSkillEffectDescriptionAttritubes("スキル番号(0,1,2)", "", "")]
        HitChainToSubSkillAttack = 43,      // スキルがヒットしたら、nextを発動する。nextがpositionならヒット位置に出る。
        /// <summary>
        /// Both reduction values must be non-negative, because the formula already subtracts them.
        /// With 5% and 20 on 1000 max HP, 70 is taken over the given time.
        /// </summary>
        [Label("Healthが指定時間で減少 = -倍率 * HPmax + 減算値【負指定禁止】")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "減算値", "かかる時間")]
        HpReduction = 44,                 // HPをx秒で削る。
        [Label("Magicが指定時間で減少 = -倍率 * MPmax + 減算値【負指定禁止】")]
        [PassiveSkillEffectDescriptionAttritubes("倍率(%)", "減算値", "かかる時間")]
        MpReduction = 45,                 // MPをx秒で削る。
        /// <summary>
        /// Per the label, removing buffs does not cancel this boost.
        /// </summary>
        [Label("バックアタックダメージアップ。buff削除等で効果は消えない。")]
        [PassiveSkillEffectDescriptionAttritubes("up率(%)", "", "効果時間(s)")]
        BackAttackDamageUp = 46, // バックアタック時のダメージがup.
        [Label("特定のスキルクールダウン強制経過。秒指定")]
        [PassiveSkillEffectDescriptionAttritubes("スキル番号(0,1,2)", "経過時間(秒)")]
        SkillCoolDownReduceSpecific = 47,   // 指定されているスキルのクールダウンを強制的に完了させる。
        /// <summary>
        /// Five slots. The first hit adds one percentage and each later hit adds another, up to a
        /// cap count. The stacks lapse when no hit lands within the expiry time, and the last slot
        /// is the lifetime of the effect itself.
        /// </summary>
        [Label("指定有効時間以内にヒットするごとに攻撃力上昇")]
        [PassiveSkillEffectDescriptionAttritubes("上昇%(1hit目)", "上昇%(2hit以降)", "上昇上限数", "効果切れ時間", "(この効果自体の有効時間)")]
        AttackUpByHitCount = 48, // 最後の攻撃からの秒数以内なら一次の攻撃力アップ。スキル攻撃、通常攻撃共通
        /// <summary>
        /// The combination index starts at 0, so 2 means the third stage of the combo.
        /// </summary>
        [Label("コンビネーション指定段がヒットしたら防御力ダウンdebuff追加")]
        [PassiveSkillEffectDescriptionAttritubes("コンビ番号(0,1,2..)", "down率(%)", "", "効果時間(s)", "")]
        AddDefenseDownIfHitFinalCombination = 49, // 通常攻撃がコンビネーションの指定段(0始まり)だったら、防御力ダウン
        [Label("攻撃ダメージup率(%)")]
        [PassiveSkillEffectDescriptionAttritubes("up率(%)", "", "効果時間(s)")]
        AttackDamageUp = 50,                // 攻撃のダメージを%アップ。buffでは無いので効果継続中に死んだら消えます。
        [Label("被ダメージdown率(%)")]
        [PassiveSkillEffectDescriptionAttritubes("down率(%)", "", "効果時間(s)")]
        DamageDown = 51,                    // 被ダメージを%削減。buffでは無いので効果継続中に死んだら消えます。
        [Label("コンビネーション指定段がヒットしたら移動速度ダウンdebuff追加")]
        [PassiveSkillEffectDescriptionAttritubes("コンビ番号(0,1,2..)", "down率(%)", "", "効果時間(s)", "")]
        AddSpeedDownIfHitFinalCombination = 52, // 通常攻撃がコンビネーションの指定段(0始まり)だったら、移動速度ダウン
        /// <summary>
        /// Here slots two and three are named healRatio and healSum, matching the rate and
        /// flat-value pair in the HP formulas above.
        /// </summary>
        [Label("コンビネーション指定段がヒットしたらHPダウンdebuff追加")]
        [PassiveSkillEffectDescriptionAttritubes("コンビ番号(0,1,2..)", "healRatio", "healSum", "効果時間(s)", "")]
        AddHpReductionIfHitFinalCombination = 53, // 通常攻撃がコンビネーションの指定段(0始まり)だったら、HPダウン
        /// <summary>
        /// Fires the skill at the given index with no position or direction.
        /// </summary>
        [Label("指定番号のスキル発動。位置/方向は指定しない。")]
        [PassiveSkillEffectDescriptionAttritubes("スキル番号(0,1,2..)", "", "", "", "")]
        PlaySkillEffect = 54, // X番目のスキルを強制的に発動させます。位置や方向指定は行いません。
        /// <summary>
        /// Blocks new debuffs for the duration, and per the label, debuffs already applied stay.
        /// </summary>
        [Label("debuff無効化。罹患中のdebuffはそのまま。")]
        [PassiveSkillEffectDescriptionAttritubes("", "", "効果時間")]
        AvoidDebuff = 55, // debuffが無効になる.
        [Label("視界範囲アップ")]
        [PassiveSkillEffectDescriptionAttritubes("視界拡大up値(%)", "", "効果時間")]
        SightExpanding = 56,// 通常状態の視界距離が伸びます
        /// <summary>
        /// Either a percentage or seconds shortens the cast time.
        /// </summary>
        [Label("ワープ詠唱時間短縮")]
        [PassiveSkillEffectDescriptionAttritubes("短縮率(%)", "短縮値(秒)", "効果時間")]
        WarpRecallShortening = 57,// 詠唱時間短縮
        /// <summary>
        /// Same slot layout as the damage-up effects: a rate, an empty slot and a duration in
        /// seconds.
        /// </summary>
        [Label("クリティカル率up(%)")]
        [PassiveSkillEffectDescriptionAttritubes("up率(%)", "", "効果時間(s)")]
        CriticalPer = 58,	// criticalPer
        [Label("クリティカルDmg up(%)")]
        [PassiveSkillEffectDescriptionAttritubes("up率(%)", "", "効果時間(s)")]
        CriticalDmg = 59,	// criticalDmg
    }
}
