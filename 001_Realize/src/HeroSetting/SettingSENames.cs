/*
 * Hero sound-effect codes grouped by tens: 0 is the default hit, the 10s are hits and the 20s are
 * actions.
 */
namespace HeroSetting {
  public enum SettingSENames
	{
		default_hit = 0,

		hit_l = 10,
		hit_s = 11,

		swish = 20,
		shoot = 21,
		dash = 22,
		dodge = 23,
	}
}
