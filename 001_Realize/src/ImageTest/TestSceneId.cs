namespace ImageTest
{
	/// <summary>
	/// テスト用のシーンID
	/// </summary>
	public enum TestSceneId
	{
		// Ver 1.0 : シンプルな構図表示
		ImageTest0 = 0,
		// Ver 1.1 : ポストプロセスの表示
		ImageTest1,
		// Ver 2.0 : 画面解像度対応
		ImageTest2,
		// Ver 2.2 : 立ち絵アニメ
		ImageTest3,
	}
}
