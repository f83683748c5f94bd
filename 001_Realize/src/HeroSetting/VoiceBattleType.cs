namespace HeroSetting {
	public enum VoiceBattleType
	{
		/// <summary>
		/// None is 0, and voice kinds are numbered 1 to 10 in declared order.
		/// </summary>
		None = 0,

		Attack,			// 攻撃
		Skill,			// スキル発動
		Dead,			// 瀕死
		Destination,	// まさか、ここまで…
		Nice,			// ナイス！
		Damage,			// ダメージ
		Revive,			// 蘇生 or 買われたボイス
		StartEnd,		// 戦闘開始・終了
		Announce,		// ナレーションボイス
		WeaponSkill,	// 武器スキル
	}
}
