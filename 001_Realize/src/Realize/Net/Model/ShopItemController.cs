using System.Collections.Generic;

namespace Realize.Net.Model
{
  /// <summary>
  /// 交換所品目一覧取得結果レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopItemListResponse : ResponseModel
  {
    /// <summary>
    /// 交換品情報
    /// </summary>
    public List<ShopItemListResult> ShopItemListResults;
    /// <summary>
    /// マナジュエル数
    /// </summary>
    public int? ManaJewel;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopItemListResponse {\n");
      // ShopItemListResults is a List, so the ToString of each ShopItemListResult is never reached
      // from here; only the list type name appears.
      sb.Append("  ShopItemListResults: ").Append(this.ShopItemListResults).Append("\n");
      // ManaJewel is the player's current count. A null value prints as an empty value.
      sb.Append("  ManaJewel: ").Append(this.ManaJewel).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// 交換品目取得結果
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopItemListResult : BaseModel
  {
    /// <summary>
    /// M_SHOPITEM.id
    /// </summary>
    public int? MShopItemId;
    /// <summary>
    /// M_SHOPITEM.item_type
    /// </summary>
    public int? ItemType;
    /// <summary>
    /// M_SHOPITEM.sale_item_id
    /// </summary>
    public int? MItemId;
    /// <summary>
    /// M_SHOPITEM.quantity
    /// </summary>
    public int? Quantity;
    /// <summary>
    /// M_SHOPITEM.use_mana_jewel
    /// </summary>
    public int? UseManaJewel;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopItemListResult {\n");
      // Each field mirrors the M_SHOPITEM column named in its doc. A null column prints as an
      // empty value.
      sb.Append("  MShopItemId: ").Append(this.MShopItemId).Append("\n");
      sb.Append("  ItemType: ").Append(this.ItemType).Append("\n");
      sb.Append("  MItemId: ").Append(this.MItemId).Append("\n");
      sb.Append("  Quantity: ").Append(this.Quantity).Append("\n");
      sb.Append("  UseManaJewel: ").Append(this.UseManaJewel).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// 交換所交換実行リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopItemTradeRequest : RequestModel
  {
    /// <summary>
    /// M_SHOPITEM.id
    /// </summary>
    public int? MShopItemId;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopItemTradeRequest {\n");
      // Only the shop item ID is sent for a trade; a null ID leaves the label empty.
      sb.Append("  MShopItemId: ").Append(this.MShopItemId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// 交換所交換実行レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopItemTradeResponse : ResponseModel
  {
    /// <summary>
    /// マナジュエル数
    /// </summary>
    public int? ManaJewel;
    /// <summary>
    /// インボックスに送ったアイテム情報
    /// </summary>
    public List<TInbox> SendInboxItems;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopItemTradeResponse {\n");
      // ManaJewel prints as a number, while SendInboxItems shows only the list type name.
      sb.Append("  ManaJewel: ").Append(this.ManaJewel).Append("\n");
      sb.Append("  SendInboxItems: ").Append(this.SendInboxItems).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
