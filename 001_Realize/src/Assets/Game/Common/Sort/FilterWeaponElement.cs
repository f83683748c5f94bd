/*
 * Element filter values start at None = 1, so Fire is 2 and Lightness is 6.
 */
namespace Assets.Game.Common.Sort {
  public enum FilterWeaponElement
  {
    None = 1, 
    Fire,
    Water,
    Wood,
    Darkness,
    Lightness,
  }
}
