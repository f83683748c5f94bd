namespace Realize.Net.Model
{
  /// <summary>
  /// 拡張ボックス購入リクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopBoxExtensionRequest : RequestModel
  {
    /// <summary>
    /// ボックスの種類(1:ストーリー英雄 2:ライバル英雄)
    /// </summary>
    public int? BoxType;
    /// <summary>
    /// 拡張数(1～10の数値を入力)
    /// </summary>
    public int? ExtensionNum;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class ShopBoxExtensionRequest {\n");
      // BoxType prints as its raw number. Per the field doc, 1 is story heroes and 2 is rival
      // heroes; this method does not map or check the value.
      sb.Append("  BoxType: ").Append(this.BoxType).Append("\n");
      // ExtensionNum is printed as set, even if it lies outside the 1 to 10 range named in its
      // doc.
      sb.Append("  ExtensionNum: ").Append(this.ExtensionNum).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }

  /// <summary>
  /// 拡張ボックス購入レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class ShopBoxExtensionResponse : ResponseModel
  {
    /// <summary>
    /// ボックスの種類(1:ストーリー英雄 2:ライバル英雄)
    /// </summary>
    public int? BoxType;
    /// <summary>
    /// 拡張後のボックス数
    /// </summary>
    public int? ExtendedBoxCount;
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
      sb.Append("class ShopBoxExtensionResponse {\n");
      sb.Append("  BoxType: ").Append(this.BoxType).Append("\n");
      // ExtendedBoxCount and ManaJewel are the values after the purchase. A null prints as an
      // empty value, not as 0.
      sb.Append("  ExtendedBoxCount: ").Append(this.ExtendedBoxCount).Append("\n");
      sb.Append("  ManaJewel: ").Append(this.ManaJewel).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
