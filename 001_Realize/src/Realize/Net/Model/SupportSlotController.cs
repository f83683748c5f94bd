/*
 * Three payload classes for listing and updating support slots, each made of public fields plus a
 * ToString override that writes the class name and one "  Name: value" line per field, closed by a
 * brace. The update request sends a slot list, and its response returns heroes, public info, the
 * slots and one combined spec.
 */
using System.Collections.Generic;

namespace Realize.Net.Model
{
  /// <summary>
  /// サポート枠取得レスポンス
  /// </summary>
  public class SupportSlotListResponse : ResponseModel
  {
    /// <summary>
    /// サポート枠リスト
    /// </summary>
    public List<TSupportSlot> SupportSlots;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class SupportSlotListResponse {\n");
      // A null list adds nothing after the label, and a non-null List<T> prints only its type
      // name, not its elements.
      sb.Append("  SupportSlots: ").Append(this.SupportSlots).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// サポート枠更新リクエスト
  /// </summary>
  public class SupportSlotUpdateRequest : RequestModel
  {
    /// <summary>
    /// サポート枠リスト
    /// </summary>
    public List<TSupportSlot> SupportSlots;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class SupportSlotUpdateRequest {\n");
      sb.Append("  SupportSlots: ").Append(this.SupportSlots).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// サポート枠更新レスポンス
  /// </summary>
  public class SupportSlotUpdateResponse : ResponseModel
  {
    /// <summary>
    /// 英雄リスト
    /// </summary>
    public List<THero> Heroes;
    /// <summary>
    /// 団長の公開している情報
    /// </summary>
    public TPublicInfo PublicInfo;
    /// <summary>
    /// lサポート枠別の効果詳細リスト
    /// </summary>
    public List<TSupportSlot> SupportSlots;
    /// <summary>
    /// 全サポート枠別の効果詳細
    /// </summary>
    public TSupportSlotSpec SupportSlotSpec;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class SupportSlotUpdateResponse {\n");
      sb.Append("  Heroes: ").Append(this.Heroes).Append("\n");
      // Non-list fields go through their own ToString; a null field leaves the text after the
      // label empty.
      sb.Append("  PublicInfo: ").Append(this.PublicInfo).Append("\n");
      sb.Append("  SupportSlots: ").Append(this.SupportSlots).Append("\n");
      sb.Append("  SupportSlotSpec: ").Append(this.SupportSlotSpec).Append("\n");
      // The trailing newline lets several dumps be joined with one per block.
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
