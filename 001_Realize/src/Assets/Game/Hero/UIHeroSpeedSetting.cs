namespace Assets.Game.Hero
{
	/// <summary>
	/// UI表示に用いるスピードの閾値とスターNoの判定
	/// </summary>
	public static class UIHeroSpeedSetting
	{
		/// <summary>
		/// 閾値に基づいて,ステータススターNoを導出する
		/// </summary>
		/// <param name="speed"></param>
		/// <param name="threshold"></param>
		/// <returns></returns>
		private static int StarNo(float speed, float[] threshold)
		{
			// 配列中の,最大の閾値からみて,該当する閾値 + 1の表示とする
			// 該当しない場合は0とする

			for (int i = threshold.Length - 1; 0 <= i; --i)
			{
				// Scans from the highest threshold, e.g. moving speed 84 gives 2 (82 is at index
				// 2) and capture 50 gives 2. The result is the index, not index + 1.
				if (threshold[i] <= speed)
				{
					return i;
				}
			}

			// 閾値外
			return 0;
		}

		public static class MovingSpeed
		{
			/// <summary>
			/// 移動速度の閾値
			/// </summary>
			public readonly static float[] Threshold = new float[] { 0, 78.0f, 82.0f, 86.0f, 90.0f };

			/// <summary>
			/// 移動速度を閾値から判定し星Noを導出する
			/// </summary>
			/// <param name="speed"></param>
			/// <returns>0～ or lessNo, +1 == 表示赤星No</returns>
			public static int StarNo(float speed)
			{
				return UIHeroSpeedSetting.StarNo(speed, Threshold);
			}
		}

		public static class Capture
		{
			/// <summary>
			/// 捕獲率の閾値
			/// </summary>
			public readonly static float[] Threshold = new float[] { 0, 20.0f, 40.0f, 60.0f, 80.0f};

			/// <summary>
			/// 捕獲率を閾値から判定し星Noを導出する
			/// </summary>
			/// <param name="speed"></param>
			/// <returns>0～ or lessNo, +1 == 表示赤星No</returns>
			public static int StarNo(float speed)
			{
				return UIHeroSpeedSetting.StarNo(speed, Threshold);
			}
		}
	}
}
