using System.Linq;
using Realize.Calculators;
using Realize.Net.Master;

namespace Realize
{
    /// <summary>
    /// The client's façade over the calculators (002), fed from the master data.
    /// </summary>
    public static partial class RealizeCalculatorClient
    {
        public static class Weapon
        {
            public static readonly WeaponCalculator Calculator = new WeaponCalculator();

            /// <summary>
            /// A weapon's stats at a level: between the two growth positions around the level, along the upper
            /// one's curve (at a position's own level, its values).
            /// </summary>
            public class GrowthPosition
            {
                public int Atk { get; private set; }
                public int Def { get; private set; }
                public int Intelligence { get; private set; }
                public int Vitality { get; private set; }

                public GrowthPosition(int mWeaponId, int level)
                {
                    var rows = MasterDataCache.Instance.Get<MWeaponGrowthPositions>()
                        .Where(p => p.MWeaponId == mWeaponId).OrderBy(p => p.Level).ToList();
                    var low = rows.LastOrDefault(p => p.Level <= level) ?? rows.First();
                    var high = rows.FirstOrDefault(p => p.Level >= level) ?? low;
                    int maxLevel = high.Level - low.Level + 1;
                    int lv = level - low.Level + 1;
                    Atk = Value(maxLevel, low.Atk, high.Atk, lv, high.Curve);
                    Def = Value(maxLevel, low.Def, high.Def, lv, high.Curve);
                    Intelligence = Value(maxLevel, low.Intelligence, high.Intelligence, lv, high.Curve);
                    Vitality = Value(maxLevel, low.Vitality, high.Vitality, lv, high.Curve);
                }

                static int Value(int maxLevel, int min, int max, int level, double curve)
                {
                    return (int)Calculator.GetValueByLevel(maxLevel, min, max, level, curve);
                }
            }
        }
    }
}
