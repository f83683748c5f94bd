namespace Realize.Net.Master {
    /// <summary>
    /// 武器成長テーブルクラス: a weapon's stats at one level; levels between two rows follow the upper row's curve.
    /// </summary>
    public class MWeaponGrowthPositions {
        [EasySQLiteManager.PrimaryKey]
        public int Id { get; set; }
        public int MWeaponId { get; set; }
        public int Level { get; set; }
        public int Atk { get; set; }
        public int Vitality { get; set; }
        public int Intelligence { get; set; }
        public int Def { get; set; }
        public double Curve { get; set; }
    }
}
