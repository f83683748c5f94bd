/*
 * Enumerations naming accessory positions, body sizes, character material kinds, avatar import
 * modes, model scale contexts and weapon hold styles. Where a Num member closes an enum, its value
 * equals the count of the members before it.
 */
namespace AssetImport {
  public enum AccessoryPosition {
    acc_c_head_b = 0,
    acc_c_head_bl,
    acc_c_head_br,
    acc_c_head_center,
    acc_c_head_eye,
    acc_c_head_f,
    acc_c_head_fl,
    acc_c_head_fr,
    acc_c_head_l,
    acc_c_head_mouth,
    acc_c_head_r,
    acc_c_head_top,
    acc_c_head_top_b,
    acc_c_head_top_f,
    acc_c_head_top_l,
    acc_c_head_top_r,
    acc_c_hip_b,
    acc_c_hip_bl,
    acc_c_hip_br,
    acc_c_hip_f,
    acc_c_hip_fl,
    acc_c_hip_fr,
    acc_c_hip_l,
    acc_c_hip_r,
    acc_c_spine_b_b,
    acc_c_spine_b_f,
    acc_c_spine_b_b2,
    acc_l_clavicle_c,
    acc_r_clavicle_c,
    acc_l_forearm_ring,
    acc_r_forearm_ring,
    acc_l_tibia_ring,
    acc_r_tibia_ring,
    acc_y_ang_topair_c,
    acc_y_ang_topair_l,
    acc_y_ang_topair_r,
    acc_cog_midair_f,
    acc_cog_midair_l,
    acc_cog_midair_r,
    acc_cog_midair_b,
    /// <summary>
    /// Num is 40 here, one past acc_cog_midair_b.
    /// </summary>
    Num
  }

  public enum BodySizeType {
    S = 0,
    M,
    L,
    XL,
    /// <summary>
    /// Num is 4, counting S, M, L and XL.
    /// </summary>
    Num
  }

  public enum CharacterMaterialTypes : int {
    Hero = 0,
    Zako,
    Unlit,
  }

  public enum ImportAvatarType : int {
    Default = 0,
    CreateFromThisModel = 1
  }

  public enum ModelScaleTarget : int {
    [Realize.Battle.Model.Label("非バトル")]
    OutBattle = 0,
    [Realize.Battle.Model.Label("バトル")]
    InBattle,
    [Realize.Battle.Model.Label("ガチャ/合成など展示表示")]
    Exhibition,
    [Realize.Battle.Model.Label("ガチャ/合成など展示表示キャラの装備武器")]
    ExhibitionCharacterWeapon,
    /// <summary>
    /// Num is 4, counting the four scale contexts above it.
    /// </summary>
    Num
  }

  public enum WeaponHoldType {
    /// <summary>
    /// Unknown is -1 so that Single keeps 0 and the other hold types take 1 to 3.
    /// </summary>
    Unknown = -1,
    Single = 0,
    TwoSword,
    Grove,
    LeftHand // 盾武器
  }
}
