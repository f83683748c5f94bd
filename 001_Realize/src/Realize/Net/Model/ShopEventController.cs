using System.Collections.Generic;

namespace Realize.Net.Model
{
  /// <summary>
  /// イベント交換所アイテム情報
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemInfo : BaseModel
  {
    /// <summary>
    /// M_EVENTSHOP_ITEM.id
    /// </summary>
    public int? MEventShopItemId;
    /// <summary>
    /// M_EVENTSHOP_ITEM.item_type
    /// </summary>
    public int? ItemType;
    /// <summary>
    /// M_EVENTSHOP_ITEM.sale_item_id
    /// </summary>
    public int? MItemId;
    /// <summary>
    /// M_EVENTSHOP_ITEM.quantity
    /// </summary>
    public int? Quantity;
    /// <summary>
    /// 交換残数
    /// </summary>
    public int? RemainingCount;
    /// <summary>
    /// 交換に使用されるMStackItemのIDリスト
    /// </summary>
    public List<UseMStackItemIdAndUseQuantity> UseMStackItemIdAndUseQuantitys;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventItemInfo {\n");
      // Each field of this block mirrors the M_EVENTSHOP_ITEM column named in its doc.
      // RemainingCount is the one computed value, the remaining number of trades.
      sb.Append("  MEventShopItemId: ").Append(this.MEventShopItemId).Append("\n");
      sb.Append("  ItemType: ").Append(this.ItemType).Append("\n");
      sb.Append("  MItemId: ").Append(this.MItemId).Append("\n");
      sb.Append("  Quantity: ").Append(this.Quantity).Append("\n");
      sb.Append("  RemainingCount: ").Append(this.RemainingCount).Append("\n");
      // The list of stack item and quantity pairs prints as its type name. The items and amounts a
      // trade consumes are not visible here.
      sb.Append("  UseMStackItemIdAndUseQuantitys: ").Append(this.UseMStackItemIdAndUseQuantitys).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所品目一覧取得リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemListRequest : RequestModel
  {
    /// <summary>
    /// M_EVENTSHOP.id
    /// </summary>
    public int? MEventShopId;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventItemListRequest {\n");
      // Only the event shop ID is printed; a null ID leaves the label empty.
      sb.Append("  MEventShopId: ").Append(this.MEventShopId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所品目一覧取得レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemListResponse : ResponseModel
  {
    /// <summary>
    /// イベント交換所品目一覧取得結果
    /// </summary>
    public ShopEventItemListResult ShopEventItemList;
    /// <summary>
    /// 複数スタックアイテムをする場合に追加で付与されるスタックアイテム情報
    /// </summary>
    /// <remarks>
    /// ESTABLISHING状態でのみ使用
    /// </remarks>
    public List<TStackItem> TStackItems;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventItemListResponse {\n");
      // ShopEventItemList prints through ShopEventItemListResult.ToString. Its fields appear as a
      // nested "class ShopEventItemListResult {" block with its own closing brace, and that block
      // is not indented further inside this one.
      sb.Append("  ShopEventItemList: ").Append(this.ShopEventItemList).Append("\n");
      // TStackItems prints as the list type name. Per its doc, it is used only in the ESTABLISHING
      // state.
      sb.Append("  TStackItems: ").Append(this.TStackItems).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所品目取得結果
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemListResult : BaseModel
  {
    /// <summary>
    /// イベント交換所アイテム情報リスト
    /// </summary>
    public List<ShopEventItemInfo> ShopEventItemInfos;
    /// <summary>
    /// 交換に使用されるスタックアイテムのID
    /// </summary>
    /// <remarks>
    /// ESTABLISHING状態でのみ使用
    /// ここで返却されるスタックアイテムは、ShopEventItemTrade実行時に
    /// required_m_stackitem_id_listへ追加して使用する必要がある
    /// </remarks>
    public List<int?> UseAllMStackItemIds;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventItemListResult {\n");
      sb.Append("  ShopEventItemInfos: ").Append(this.ShopEventItemInfos).Append("\n");
      // UseAllMStackItemIds prints as the list type name. To see which IDs must be added to
      // required_m_stackitem_id_list for ShopEventItemTrade, read the list itself, not this text.
      sb.Append("  UseAllMStackItemIds: ").Append(this.UseAllMStackItemIds).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所交換実行リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemTradeRequest : RequestModel
  {
    /// <summary>
    /// M_EVENTSHOP_ITEM.id
    /// </summary>
    public int? MEventShopItemId;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventItemTradeRequest {\n");
      // The trade request carries only the item ID. A null ID prints as an empty value.
      sb.Append("  MEventShopItemId: ").Append(this.MEventShopItemId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所交換実行レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventItemTradeResponse : ResponseModel
  {
    /// <summary>
    /// 交換に使用したアイテム情報
    /// </summary>
    public List<TStackItem> UseTStackItems;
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
      sb.Append("class ShopEventItemTradeResponse {\n");
      // Both the consumed stack items and the items sent to the inbox print as list type names.
      sb.Append("  UseTStackItems: ").Append(this.UseTStackItems).Append("\n");
      sb.Append("  SendInboxItems: ").Append(this.SendInboxItems).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// イベント交換所一覧取得レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopEventListResponse : ResponseModel
  {
    /// <summary>
    /// M_EVENTSHOPリスト
    /// </summary>
    public List<MEventShop> MEventShops;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopEventListResponse {\n");
      // MEventShops shows only the list type name, not the individual shops.
      sb.Append("  MEventShops: ").Append(this.MEventShops).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
