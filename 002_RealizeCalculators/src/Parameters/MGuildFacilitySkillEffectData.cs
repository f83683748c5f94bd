/*
 * One facility skill effect row: an ID, an effect type, and fractional minimum and maximum effect
 * values.
 */
namespace Realize.Calculators.Parameters
{
    public class MGuildFacilitySkillEffectData
    {
        public int Id { get; set; }                             // ギルド施設スキル効果マスタID
        public int GuildFacilitySkillEffectType { get; set; }   // ギルド施設スキル効果タイプ
        public double MinEffectValue { get; set; }              // 効果値(レベルなしスキルの場合・MIN)
        public double MaxEffectValue { get; set; }              // 効果値(レベルなしスキルの場合・MAX)
    }
}
