/// <summary>
/// ベンチ用の小物.
/// </summary>
public static class BenchUtil {
    /// <summary>
    /// 配列の要素を区切り文字でつなぐ.
    /// </summary>
    public static string Join<T>(T[] values, string separator) {
        return string.Join(separator, values);
    }
}
