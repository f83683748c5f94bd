/*
 * A nullable data record of per-level stat values. It is the element type of
 * MWeapon.MWeaponGrowthPositions, and ToString writes each field in declaration order.
 */
using System;
using System.Text;


namespace Realize.Net.Model
{
    public class MWeaponGrowthPosition : BaseModel
    {
        
        public int? Id;

        /// <summary>
        /// This field holds a weapon id as its own value. Nothing here checks that it matches the
        /// MWeapon whose list holds this entry.
        /// </summary>
        public int? MWeaponId;

        public int? Level;

        public int? Atk;

        public int? Vitality;

        public int? Intelligence;

        public int? Def;

        public int? MAtk;

        public int? MDef;

        /// <summary>
        /// The only double field here; ToString formats it with the current culture.
        /// </summary>
        public double? Curve;


        /// <summary>
        /// Get the string presentation of the object
        /// </summary>
        /// <returns>String presentation of the object</returns>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("class MWeaponGrowthPosition {\n");
            sb.Append("  Id: ").Append(Id).Append("\n");
            sb.Append("  MWeaponId: ").Append(MWeaponId).Append("\n");
            sb.Append("  Level: ").Append(Level).Append("\n");
            sb.Append("  Atk: ").Append(Atk).Append("\n");
            sb.Append("  Vitality: ").Append(Vitality).Append("\n");
            sb.Append("  Intelligence: ").Append(Intelligence).Append("\n");
            sb.Append("  Def: ").Append(Def).Append("\n");
            sb.Append("  MAtk: ").Append(MAtk).Append("\n");
            sb.Append("  MDef: ").Append(MDef).Append("\n");
            sb.Append("  Curve: ").Append(Curve).Append("\n");
            sb.Append("}\n");
            return sb.ToString();
        }

    }
}
