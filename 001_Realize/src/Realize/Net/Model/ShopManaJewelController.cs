using System.Collections.Generic;

namespace Realize.Net.Model
{
  /// <summary>
  /// マナジュエル商品一覧取得レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopManaJewelProductListResponse : ResponseModel
  {
    /// <summary>
    /// product_id_codeとマナジュエル数
    /// </summary>
    public List<ProductListResult> ProductListResults;
    /// <summary>
    /// 現在のマナジュエル数
    /// </summary>
    public int? ManaJewel;
    /// <summary>
    /// 商品毎の追加アイテムリスト
    /// </summary>
    public List<MInAppProductAddItemGroup> MInAppProductAddItemGroups;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopManaJewelProductListResponse {\n");
      // ProductListResults and MInAppProductAddItemGroups print as list type names, so the product
      // codes and add-on items are not shown.
      sb.Append("  ProductListResults: ").Append(this.ProductListResults).Append("\n");
      sb.Append("  ManaJewel: ").Append(this.ManaJewel).Append("\n");
      sb.Append("  MInAppProductAddItemGroups: ").Append(this.MInAppProductAddItemGroups).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// マナジュエル商品検証リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopManaJewelPurchaseVerifyRequest : RequestModel
  {
    /// <summary>
    /// Bridgeとマナジュエル商品購入取引で発行されたID
    /// </summary>
    public string BridgeTransId;
    /// <summary>
    /// 個々の端末で異なるプラットフォームゲートウェイから取得できる
    ///購入処理をストアが承認した時に発生するユニークなトランザクションID
    ///iOSはBase64のトランザクションレシートを使用する。
    ///Androidはproduct_originalが入る
    /// </summary>
    public string Receipt;
    /// <summary>
    /// 購入処理をストアが承認した時に発生するユニークなトランザクションID
    ///iOS以外で必要。iOSにはない
    /// </summary>
    public string ReceiptTransactionId;
    /// <summary>
    /// トランザクションレシートの署名
    ///Androidで必要だが、Webでは不要
    /// </summary>
    public string Signature;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopManaJewelPurchaseVerifyRequest {\n");
      // BridgeTransId is the same ID that ShopManaJewelTransactionStartResponse returns, and both
      // models print it under the same label.
      sb.Append("  BridgeTransId: ").Append(this.BridgeTransId).Append("\n");
      // Per its doc, Receipt holds different content on each platform: a Base64 receipt on iOS and
      // product_original on Android.
      sb.Append("  Receipt: ").Append(this.Receipt).Append("\n");
      // Per their docs, ReceiptTransactionId is absent on iOS and Signature is not needed on Web.
      // When either is null it prints as an empty value.
      sb.Append("  ReceiptTransactionId: ").Append(this.ReceiptTransactionId).Append("\n");
      sb.Append("  Signature: ").Append(this.Signature).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// マナジュエル商品検証レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopManaJewelPurchaseVerifyResponse : ResponseModel
  {
    /// <summary>
    /// マナジュエルの権利付与された数
    /// </summary>
    public int? Quantity;
    /// <summary>
    /// 用途
    /// </summary>
    public DistributeResult Reward;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopManaJewelPurchaseVerifyResponse {\n");
      sb.Append("  Quantity: ").Append(this.Quantity).Append("\n");
      // Reward is a DistributeResult printed through its own ToString after the granted quantity.
      sb.Append("  Reward: ").Append(this.Reward).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// マナジュエル商品購入リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopManaJewelTransactionStartRequest : RequestModel
  {
    /// <summary>
    /// 購入したいマナジュエル商品のID
    /// </summary>
    public string ProductIdCode;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopManaJewelTransactionStartRequest {\n");
      // A null ProductIdCode appends nothing after the label.
      sb.Append("  ProductIdCode: ").Append(this.ProductIdCode).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// マナジュエル商品購入レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopManaJewelTransactionStartResponse : ResponseModel
  {
    /// <summary>
    /// Bridgeとマナジュエル商品購入取引で発行されたID
    /// </summary>
    public string BridgeTransId;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopManaJewelTransactionStartResponse {\n");
      // This ID is the value later sent back as BridgeTransId in
      // ShopManaJewelPurchaseVerifyRequest.
      sb.Append("  BridgeTransId: ").Append(this.BridgeTransId).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
