namespace Realize.Net.Master {
    /// <summary>
    /// The hero's motif accessories: worn all three, their set's passive skill is on.
    /// </summary>
    public partial class MHeroes {
        public int MotifMAccessoryId_1 { get; set; }
        public int MotifMAccessoryId_2 { get; set; }
        public int MotifMAccessoryId_3 { get; set; }
        public int MotifAccessoryAllSetMPassiveSkillId { get; set; }

        public bool IsMotif(int? mAccessoryId) {
            return mAccessoryId.HasValue && mAccessoryId != 0
                && (mAccessoryId == MotifMAccessoryId_1 || mAccessoryId == MotifMAccessoryId_2 || mAccessoryId == MotifMAccessoryId_3);
        }
    }
}
