/*
 * Three motif accessory IDs and a full-set passive skill ID, all nullable and named like the
 * matching properties on the hero input record.
 */
using System;

namespace Realize.Calculators.Parameters
{
    public class MHeroMotifAllData
    {
        public Int32? MotifMAccessoryId_1 { get; set; }             // モチーフアクセサリーマスタID1
        public Int32? MotifMAccessoryId_2 { get; set; }             // モチーフアクセサリーマスタID2
        public Int32? MotifMAccessoryId_3 { get; set; }             // モチーフアクセサリーマスタID3
        public Int32? MotifAccessoryAllSetMPassiveSkillId { get; set; } // モチーフアクセサリーフルセット時マスタパッシブスキルマスタID
    }
}
