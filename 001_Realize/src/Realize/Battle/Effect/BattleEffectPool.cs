using System.Collections.Generic;
using UnityEngine;

namespace Realize.Battle.Effect
{
	/// <summary>Pools battle effects by type: Emit reuses an idle (inactive) one or creates one.</summary>
	public static class BattleEffectPool
	{
		static readonly Dictionary<BattleEffectType, List<BattleEffect>> pools = new Dictionary<BattleEffectType, List<BattleEffect>>();

		/// <summary>An effect of the type placed at position, not yet playing; null for None.</summary>
		public static BattleEffect Emit(BattleEffectType type, Vector3 position)
		{
			if (type == BattleEffectType.None) return null;
			List<BattleEffect> pool;
			if (!pools.TryGetValue(type, out pool)) pools[type] = pool = new List<BattleEffect>();
			pool.RemoveAll(e => e == null);
			var eff = pool.Find(e => !e.isPlaying && !e.gameObject.activeSelf);
			if (eff == null)
			{
				eff = new GameObject("BattleEffect_" + type).AddComponent<BattleEffect>();
				eff.type = type;
				pool.Add(eff);
			}
			eff.transform.position = position;
			eff.gameObject.SetActive(true);
			return eff;
		}
	}
}
