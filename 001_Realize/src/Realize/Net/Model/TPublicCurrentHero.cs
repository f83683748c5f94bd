/*
 * Holds one hero's stat totals, three active skill slots, the hero skill, the limit break count,
 * the fame and the equipped weapons and accessories as lists. The _1 to _3 fields form three
 * parallel slots, so IsActiveSkill_n and ActiveSkillLevel_n belong together for the same n.
 * ToString writes each scalar on its own line and the two lists through List's own ToString.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Realize.Net.Model;
namespace Realize.Net.Model
{
  /// <summary>
  /// 主人公（ステータス）
  /// </summary>
  public class TPublicCurrentHero : BaseModel {
    
    /// <summary>
    /// 主人公ID
    /// </summary>
    public Nullable<int> MHeroId;
    /// <summary>
    /// レベル
    /// </summary>
    public Nullable<int> Level;
    /// <summary>
    /// 体力（化身合計）
    /// </summary>
    public Nullable<int> BaseVitality;
    /// <summary>
    /// 知恵（化身合計）
    /// </summary>
    public Nullable<int> BaseIntelligence;
    /// <summary>
    /// 攻撃力（化身合計）
    /// </summary>
    public Nullable<int> BaseAtk;
    /// <summary>
    /// 防御力（化身合計）
    /// </summary>
    public Nullable<int> BaseDef;
    /// <summary>
    /// 魔力（化身合計）
    /// </summary>
    public Nullable<int> BaseMAtk;
    /// <summary>
    /// 魔法防御力（化身合計）
    /// </summary>
    public Nullable<int> BaseMDef;
    /// <summary>
    /// 捕獲（化身合計）
    /// </summary>
    public Nullable<int> BaseCapture;
    /// <summary>
    /// 移動速度（化身合計）
    /// </summary>
    public Nullable<int> BaseMovingSpeed;
    /// <summary>
    /// クリティカル%（化身合計）累積ボーナスは含まれない
    /// </summary>
    public Nullable<int> BaseCriticalPer;
    /// <summary>
    /// クリティカルダメージ%（化身合計）累積ボーナスは含まれない
    /// </summary>
    public Nullable<int> BaseCriticalDmg;
    /// <summary>
    /// アクティブ発動スキル装着時:trueの配列(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<Boolean> IsActiveSkill_1;
    /// <summary>
    /// アクティブ発動スキル装着時:trueの配列(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<Boolean> IsActiveSkill_2;
    /// <summary>
    /// アクティブ発動スキル装着時:trueの配列(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<Boolean> IsActiveSkill_3;
    /// <summary>
    /// アクティブスキル発動スキル装着時:アクティブスキルのレベル(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<int> ActiveSkillLevel_1;
    /// <summary>
    /// アクティブスキル発動スキル装着時:アクティブスキルのレベル(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<int> ActiveSkillLevel_2;
    /// <summary>
    /// アクティブスキル発動スキル装着時:アクティブスキルのレベル(要素数3 配列順：左から右)
    /// </summary>
    public Nullable<int> ActiveSkillLevel_3;
    /// <summary>
    /// 必殺技発動時 : true 必殺技未発動時: false
    /// </summary>
    public Nullable<Boolean> IsHeroSkill;
    /// <summary>
    /// 必殺技レベル
    /// </summary>
    public Nullable<int> HeroSkillLevel;
    /// <summary>
    /// 所持テーブル
    /// </summary>
    public Nullable<int> THeroId;
    /// <summary>
    /// 追加コンボ回数(ログ用)
    /// 設定されていない条件の場合はデフォルト値をセットする
    /// </summary>
    public Nullable<int> AddComboCount;
    /// <summary>
    /// 限界突破回数
    /// </summary>
    public Nullable<int> LimitBreakCount;
    /// <summary>
    /// 化身名声ポイント(エディタ用)
    /// </summary>
    public Nullable<int> Fame;
    /// <summary>
    /// 化身装備武器群
    /// </summary>
    public List<TPublicCurrentHeroEquipWeapon> TArenaTeamMemberHeroEquipWeapons;
    /// <summary>
    /// 化身装備アクセサリー群
    /// </summary>
    public List<TPublicCurrentHeroEquipAccessory> TArenaTeamMemberHeroEquipAccessories;

    /// <summary>
    /// No collection is created here, so both equipment lists are null until assigned, and code
    /// reading them must check for null first.
    /// </summary>
    public TPublicCurrentHero() { }

    /// <summary>
    /// Every field is written as "  Name: value" on its own line between a "class
    /// TPublicCurrentHero {" line and a closing "}" line, and a null scalar leaves nothing after
    /// the colon.
    /// </summary>
    public override string ToString() {
      var sb = new StringBuilder();
      sb.Append("class TPublicCurrentHero {\n");
      // For example, with MHeroId 3 and Level null, the first two field lines read "  MHeroId: 3"
      // and "  Level: ".
      sb.Append("  MHeroId: ").Append(MHeroId).Append("\n");
      sb.Append("  Level: ").Append(Level).Append("\n");
      sb.Append("  BaseVitality: ").Append(BaseVitality).Append("\n");
      sb.Append("  BaseIntelligence: ").Append(BaseIntelligence).Append("\n");
      sb.Append("  BaseAtk: ").Append(BaseAtk).Append("\n");
      sb.Append("  BaseDef: ").Append(BaseDef).Append("\n");
      sb.Append("  BaseMAtk: ").Append(BaseMAtk).Append("\n");
      sb.Append("  BaseMDef: ").Append(BaseMDef).Append("\n");
      sb.Append("  BaseCapture: ").Append(BaseCapture).Append("\n");
      sb.Append("  BaseMovingSpeed: ").Append(BaseMovingSpeed).Append("\n");
      sb.Append("  BaseCriticalPer: ").Append(BaseCriticalPer).Append("\n");
      sb.Append("  BaseCriticalDmg: ").Append(BaseCriticalDmg).Append("\n");
      // The three skill slots are written in the order 1, 2, 3, with all flags before the levels,
      // so a slot's flag and its level are three lines apart.
      sb.Append("  IsActiveSkill_1: ").Append(IsActiveSkill_1).Append("\n");
      sb.Append("  IsActiveSkill_2: ").Append(IsActiveSkill_2).Append("\n");
      sb.Append("  IsActiveSkill_3: ").Append(IsActiveSkill_3).Append("\n");
      sb.Append("  ActiveSkillLevel_1: ").Append(ActiveSkillLevel_1).Append("\n");
      sb.Append("  ActiveSkillLevel_2: ").Append(ActiveSkillLevel_2).Append("\n");
      sb.Append("  ActiveSkillLevel_3: ").Append(ActiveSkillLevel_3).Append("\n");
      sb.Append("  IsHeroSkill: ").Append(IsHeroSkill).Append("\n");
      sb.Append("  HeroSkillLevel: ").Append(HeroSkillLevel).Append("\n");
      // The output order follows the Append calls, which match declaration order, so THeroId
      // appears after the skill lines.
      sb.Append("  THeroId: ").Append(THeroId).Append("\n");
      sb.Append("  AddComboCount: ").Append(AddComboCount).Append("\n");
      sb.Append("  LimitBreakCount: ").Append(LimitBreakCount).Append("\n");
      sb.Append("  Fame: ").Append(Fame).Append("\n");
      // List<T> does not override ToString, so each list line shows the list's type name and not
      // its elements, while a null list leaves the line empty.
      sb.Append("  TArenaTeamMemberHeroEquipWeapons: ").Append(TArenaTeamMemberHeroEquipWeapons).Append("\n");
      sb.Append("  TArenaTeamMemberHeroEquipAccessories: ").Append(TArenaTeamMemberHeroEquipAccessories).Append("\n");
      sb.Append("}\n");
      // The result ends with a newline after the closing brace, so an outer ToString that appends
      // another newline leaves a blank line.
      return sb.ToString();
    }
  }
}
