/*
 * One guild facility: a master ID, a level, and X and Y positions that are each nullable and can
 * be set or cleared separately.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class TGuildFacilityParameter
    {
        public int MGuildFacilityId { get; set; }       // マスタギルド施設マスタID
        public int Level { get; set; }                  // 施設レベル
        public Int32? X { get; set; }                   // X座標
        public Int32? Y { get; set; }                   // Y座標
    }
}
