namespace Realize.Net.Model
{
  /// <summary>
  /// セキュリティキー取得レスポンス
  /// </summary>
  /// <remarks>
  /// 横流しAPI
  /// </remarks>
  public class SecuritKeyGetResponse : ResponseModel
  {
    /// <summary>
    /// 公開鍵
    /// </summary>
    public string PublicKey;
    /// <summary>
    /// 署名用鍵
    /// </summary>
    public string SignatureKey;

    /// <summary>
    /// 文字列出力
    /// </summary>
    public override string ToString()
    {
      var sb = new System.Text.StringBuilder();
      sb.Append("class SecuritKeyGetResponse {\n");
      // Each key is appended as stored. A null key leaves just the label on its line.
      sb.Append("  PublicKey: ").Append(this.PublicKey).Append("\n");
      sb.Append("  SignatureKey: ").Append(this.SignatureKey).Append("\n");
      sb.Append("}\n");
      return sb.ToString();
    }
  }
}
