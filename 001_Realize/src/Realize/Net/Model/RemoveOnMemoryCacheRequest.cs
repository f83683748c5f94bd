namespace Realize.Net.Model
{
  /// <summary>
  /// キャッシュクリアリクエスト
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class RemoveOnMemoryCacheRequest : RequestModel
  {
    /// <summary>
    /// キャッシュキー
    /// </summary>
    public string CacheKey;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class RemoveOnMemoryCacheRequest {\n");
      // A null CacheKey appends nothing, so only the label appears on that line.
      sb.Append("  CacheKey: ").Append(this.CacheKey).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
