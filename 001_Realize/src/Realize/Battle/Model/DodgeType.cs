/*
 * Dodge kinds: Default 0, Tackle 1, GuardMove 2, each with a Label attribute.
 */
namespace Realize.Battle.Model
{
	public enum DodgeType
	{
		[Label("通常ドッジ。無敵")]
		Default,
		[Label("タックル。攻撃あり無敵なし")]
		Tackle,
		[Label("ガード移動。ダメージ軽減debuff時間短縮")]
		GuardMove
	}
}
