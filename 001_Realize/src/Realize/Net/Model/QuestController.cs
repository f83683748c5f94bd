using System;
using System.Collections.Generic;

namespace Realize.Net.Model
{
  /// <summary>
  /// クエスト実行結果
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestExecResultResponse : ResponseModel
  {
    /// <summary>
    /// クリア報酬リスト
    /// </summary>
    public List<QuestReward> ClearRewards;
    /// <summary>
    /// 初回クリア報酬リスト
    /// </summary>
    public List<QuestReward> FirstClearRewards;
    /// <summary>
    /// クリアボーナス1報酬リスト
    /// </summary>
    public List<QuestReward> ClearBonus1Rewards;
    /// <summary>
    /// クリアボーナス2報酬リスト
    /// </summary>
    public List<QuestReward> ClearBonus2Rewards;
    /// <summary>
    /// クリアボーナス3報酬リスト
    /// </summary>
    public List<QuestReward> ClearBonus3Rewards;
    /// <summary>
    /// 全クリアボーナス報酬リスト
    /// </summary>
    public List<QuestReward> ClearBonusAllClearRewards;
    /// <summary>
    /// レベルアップ報酬リスト
    /// </summary>
    public List<QuestReward> LvUpRewards;
    /// <summary>
    /// フレーバー(名声)報酬リスト
    /// </summary>
    public List<QuestReward> FameRewards;
    /// <summary>
    /// 報酬名声加算後の英雄IDと名声ペア
    /// </summary>
    public List<THeroIdAndAfterFame> THeroIdAndAfterFames;
    /// <summary>
    /// 報酬加算後の管理者レベル
    /// </summary>
    public int? AfterTUserLevel;
    /// <summary>
    /// 報酬加算後の現在スタミナ
    /// </summary>
    public int? AfterTUserAp;
    /// <summary>
    /// 報酬加算後の経験値
    /// </summary>
    public long? AfterTUserExp;
    /// <summary>
    /// 報酬加算後のIG貨幣
    /// </summary>
    public long? AfterInGameMoney;
    /// <summary>
    /// 報酬加算後のAP超過分
    /// </summary>
    public int? AfterExcessAp;
    /// <summary>
    /// 報酬加算後の前回クリア時のスタミナ回復日時
    /// </summary>
    public DateTime? AfterTUserBeforeApRecoveryDate;
    /// <summary>
    /// クエストクリア状態
    /// </summary>
    public TQuestClearState ExecTQuestClearState;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      // Output is one "Name: value" line per field, in declaration order. Each line ends in "\n"
      // rather than Environment.NewLine, so the text is the same on every platform.
      var sb = new System.Text.StringBuilder();
      sb.Append("class QuestExecResultResponse {\n");
      // Append(object) calls List<T>.ToString, which gives the generic type name, not the rewards
      // inside. A null list appends nothing, which leaves "ClearRewards: " with an empty value.
      sb.Append("  ClearRewards: ").Append(this.ClearRewards).Append("\n");
      sb.Append("  FirstClearRewards: ").Append(this.FirstClearRewards).Append("\n");
      sb.Append("  ClearBonus1Rewards: ").Append(this.ClearBonus1Rewards).Append("\n");
      sb.Append("  ClearBonus2Rewards: ").Append(this.ClearBonus2Rewards).Append("\n");
      sb.Append("  ClearBonus3Rewards: ").Append(this.ClearBonus3Rewards).Append("\n");
      // All seven reward lists follow the same rule. The log shows whether each list is null, but
      // not how many rewards it holds or which ones.
      sb.Append("  ClearBonusAllClearRewards: ").Append(this.ClearBonusAllClearRewards).Append("\n");
      sb.Append("  LvUpRewards: ").Append(this.LvUpRewards).Append("\n");
      sb.Append("  FameRewards: ").Append(this.FameRewards).Append("\n");
      // The hero ID and fame pairs are not expanded here either; only the list type name appears.
      sb.Append("  THeroIdAndAfterFames: ").Append(this.THeroIdAndAfterFames).Append("\n");
      // A null int? boxes to null, so Append adds nothing after the label. An unset value prints
      // as "AfterTUserLevel: " while a real 0 prints as "AfterTUserLevel: 0".
      sb.Append("  AfterTUserLevel: ").Append(this.AfterTUserLevel).Append("\n");
      sb.Append("  AfterTUserAp: ").Append(this.AfterTUserAp).Append("\n");
      // long? values go through the integer's own ToString, so large experience or money totals
      // print as plain digits with no separators.
      sb.Append("  AfterTUserExp: ").Append(this.AfterTUserExp).Append("\n");
      sb.Append("  AfterInGameMoney: ").Append(this.AfterInGameMoney).Append("\n");
      sb.Append("  AfterExcessAp: ").Append(this.AfterExcessAp).Append("\n");
      // DateTime? is formatted with the current culture's default pattern. The same recovery time
      // can print differently on devices with different locales.
      sb.Append("  AfterTUserBeforeApRecoveryDate: ").Append(this.AfterTUserBeforeApRecoveryDate).Append("\n");
      // The clear state is printed through the value's own ToString, in the middle of this block.
      sb.Append("  ExecTQuestClearState: ").Append(this.ExecTQuestClearState).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// クエスト実行開始リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestExecStartRequest : RequestModel
  {
    /// <summary>
    /// クエストID
    /// </summary>
    public int? MQuestId;
    /// <summary>
    /// 使用英雄IDリスト
    /// </summary>
    public List<int?> UseTHeroIds;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      // The request prints only its two fields; the base RequestModel's members are not included
      // here.
      sb.Append("class QuestExecStartRequest {\n");
      sb.Append("  MQuestId: ").Append(this.MQuestId).Append("\n");
      // UseTHeroIds prints as the list type name. The hero IDs themselves, including any null
      // entries, are not shown.
      sb.Append("  UseTHeroIds: ").Append(this.UseTHeroIds).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// クエスト実行開始レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestExecStartResponse : ResponseModel
  {
    /// <summary>
    /// 開始時のスタミナ
    /// </summary>
    public int? Ap;
    /// <summary>
    /// スタミナ超過分
    /// </summary>
    public int? ExcessAp;
    /// <summary>
    /// バトルキャラクター情報リスト
    /// </summary>
    public List<MBattleCharacter> MBattleCharacters;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class QuestExecStartResponse {\n");
      // Ap and ExcessAp print as empty values when null, which can be told apart from an explicit
      // 0.
      sb.Append("  Ap: ").Append(this.Ap).Append("\n");
      sb.Append("  ExcessAp: ").Append(this.ExcessAp).Append("\n");
      // MBattleCharacters shows only the list type name, not each character.
      sb.Append("  MBattleCharacters: ").Append(this.MBattleCharacters).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// クエスト情報取得リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestInfoRequest : RequestModel
  {
    /// <summary>
    /// 大陸ID
    /// </summary>
    public int? MContinentId;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class QuestInfoRequest {\n");
      // A null MContinentId leaves the label with nothing after it.
      sb.Append("  MContinentId: ").Append(this.MContinentId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// クエスト情報取得レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestInfoResponse : ResponseModel
  {
    /// <summary>
    /// スタミナ
    /// </summary>
    public int? Ap;
    /// <summary>
    /// スタミナ超過分
    /// </summary>
    public int? ExcessAp;
    /// <summary>
    /// クエストクリア状態リスト
    /// </summary>
    public List<TQuestClearState> TQuestClearStates;
    /// <summary>
    /// やり直しクエストクリア状態リスト
    /// </summary>
    public List<TQuestClearState> EventTQuestClearStates;
    /// <summary>
    /// クエストプレイ状態
    /// </summary>
    public TQuestState TQuestState;
    /// <summary>
    /// 全クリアしていたら大陸IDリスト
    /// </summary>
    public List<int?> AllContinentClearMQuestIds;
    /// <summary>
    /// 新規解放されたクエストIDリスト
    /// </summary>
    public List<int?> NewReleaseMQuestIds;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class QuestInfoResponse {\n");
      sb.Append("  Ap: ").Append(this.Ap).Append("\n");
      sb.Append("  ExcessAp: ").Append(this.ExcessAp).Append("\n");
      // Both clear-state lists print as type names. An empty list and a filled one look the same
      // in the log; only a null list stands out, as an empty value.
      sb.Append("  TQuestClearStates: ").Append(this.TQuestClearStates).Append("\n");
      sb.Append("  EventTQuestClearStates: ").Append(this.EventTQuestClearStates).Append("\n");
      sb.Append("  TQuestState: ").Append(this.TQuestState).Append("\n");
      // Both ID lists follow the same rule, so the cleared continents and newly released quests
      // are not listed.
      sb.Append("  AllContinentClearMQuestIds: ").Append(this.AllContinentClearMQuestIds).Append("\n");
      sb.Append("  NewReleaseMQuestIds: ").Append(this.NewReleaseMQuestIds).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// クエスト獲得報酬情報
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class QuestReward : BaseModel
  {
    /// <summary>
    /// 報酬獲得情報
    /// </summary>
    public DistributeResult Reward;
    /// <summary>
    /// 追加報酬の種類(1:追加報酬1 2:追加報酬2 3:追加報酬3 4:全クリア報酬)
    /// </summary>
    public int? SubType;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class QuestReward {\n");
      sb.Append("  Reward: ").Append(this.Reward).Append("\n");
      // SubType prints as a raw number. Per the field's doc, 1 to 3 are bonus tiers and 4 is the
      // all-clear reward; no name is substituted.
      sb.Append("  SubType: ").Append(this.SubType).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
