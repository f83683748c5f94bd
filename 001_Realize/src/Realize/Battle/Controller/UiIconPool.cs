/*
 * Caches hero sprites loaded from Resources, one dictionary per icon kind, shared through the
 * static instance. The coroutines finish at once because the loads are synchronous.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Realize.Battle.Controller
{
	/// <summary>Loaded hero icons ("Icon/hero_{id}" and "Icon/hero_square_{id}") by hero id.</summary>
	public class UiIconPool
	{
		public static readonly UiIconPool instance = new UiIconPool();
		public readonly Dictionary<int, Sprite> heroIcons = new Dictionary<int, Sprite>();
		public readonly Dictionary<int, Sprite> heroSquareIcons = new Dictionary<int, Sprite>();

		public IEnumerator LoadHeroIcons(int heroId)
		{
			// Only the first call per id loads. A missing sprite is stored as null and never
			// retried, since the key then exists.
			if (!heroIcons.ContainsKey(heroId)) heroIcons[heroId] = Resources.Load<Sprite>("Icon/hero_" + heroId);
			yield break;
		}

		public IEnumerator LoadHeroSquareIcon(int heroId)
		{
			if (!heroSquareIcons.ContainsKey(heroId)) heroSquareIcons[heroId] = Resources.Load<Sprite>("Icon/hero_square_" + heroId);
			yield break;
		}
	}
}
