/*
 * Maps a level onto a value between a minimum and a maximum by interpolation, truncated toward
 * zero; derived calculators inherit it, and GuildFacilityCalculator uses it for skill effect
 * values.
 */
using System;

namespace Realize.Calculators
{
    public class CommonCalculator
    {
        /// <summary>
        /// レベル値取得
        /// </summary>
        /// <param name="maxLevel">最大レベル</param>
        /// <param name="min">最小値</param>
        /// <param name="max">最大値</param>
        /// <param name="level">基準レベル</param>
        /// <param name="exp">指数:キャラ補正によるデータが存在しないため固定で1</param>
        /// <returns>値</returns>
        public double GetValueByLevel(int maxLevel, double min, double max, int level, double exp = 1)
        {
            var levelLv = Math.Max(0, level - 1);
            var levelMax = Math.Max(1, maxLevel - 1);

            var rateLv = (double)levelLv / levelMax;
            // With maxLevel 10, level 4, min 0, max 90: levelLv 3, levelMax 9, rate 1/3, result
            // 30; level 1 gives min and maxLevel gives max.
            return Math.Truncate((max - min) * Math.Pow(rateLv, exp) + min);
        }
    }
}
