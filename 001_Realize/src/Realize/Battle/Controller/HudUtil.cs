using UnityEngine;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{
	/// <summary>Helpers of the battle HUD.</summary>
	public static class HudUtil
	{
		/// <summary>The character the player controls (null without a battle).</summary>
		public static Character ownerCharacterModel
		{
			get { return LocalBattle.ExistsInstance() && LocalBattle.Instance.ownCharacter != null ? LocalBattle.Instance.ownCharacter.model : null; }
		}

		public static bool IsAlly(Team team) { return LocalBattle.IsAlly(team); }

		/// <summary>Shown when alive and its view is active in the scene.</summary>
		public static bool IsVisible(Character character)
		{
			return character.IsAlive() && character.view != null && character.view.gameObject.activeInHierarchy;
		}

		/// <summary>Sets active only on a change.</summary>
		public static void ActivateGameObject(GameObject obj, bool active)
		{
			if (obj.activeSelf != active) obj.SetActive(active);
		}

		/// <summary>The RectTransform of the canvas the given one is in (itself when it has none).</summary>
		public static RectTransform GetParentCanvasTransform(RectTransform rt)
		{
			var canvas = rt.GetComponentInParent<Canvas>();
			return canvas != null ? canvas.GetComponent<RectTransform>() : rt;
		}

		/// <summary>A world point as a position on the canvas, its centre being (0, 0).</summary>
		public static Vector2 WorldToScreen(Camera camera, RectTransform canvas, Vector3 world)
		{
			var sp = camera.WorldToScreenPoint(world);
			var size = canvas.rect.size;
			return new Vector2(sp.x - size.x * 0.5f, sp.y - size.y * 0.5f);
		}
	}
}
