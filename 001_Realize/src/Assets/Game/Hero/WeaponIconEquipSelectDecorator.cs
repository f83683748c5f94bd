/*
 * Decorates a weapon icon in an equip-selection list. It clears the icon's extension root, looks
 * up the weapon by the int id passed as data, and adds a favorite marker plus a label saying where
 * the weapon is in use. It disables the icon when the weapon sits in a support slot.
 * SetSiblingExtension orders the added children by matching prefab names.
 */
using UnityEngine;
using System.Linq;

using Realize.Net.Model;

using Assets.Game.Common.Lists;
using Assets.API.User;

namespace Assets.Game.Hero
{
	public class WeaponIconEquipSelectDecorator : BaseIconDecorator
	{
		[SerializeField]
		protected GameObject invalidPrefab;

		[SerializeField]
		protected GameObject limitBreakPrefab;

		[SerializeField]
		protected GameObject favoPrefab;

		protected override void SetSiblingExtension(Transform parent)
		{
			// 左上？ズレているので位置を調整
			foreach (Transform child in parent)
			{
				// Children are matched by name to the prefabs and moved to fixed indices: limit
				// break to 0, favorite to 1, message to 2.
				if (child.name == this.limitBreakPrefab.name)
				{
					child.transform.SetSiblingIndex(0);
				}
				else if (child.name == this.favoPrefab.name)
				{
					child.transform.SetSiblingIndex(1);
				}
				else if (child.name == this.invalidPrefab.name)
				{
					child.transform.SetSiblingIndex(2);
				}
			}
		}

		/// <summary>
		/// 現在の所属を取得する
		/// </summary>
		/// <param name="weapon">The weapon.</param>
		/// <returns>メッセージ</returns>
		protected string GetMessage(TWeapon weapon)
		{
			// init
			var ret = string.Empty;

			if (weapon != null)
			{
				// get my heroes
				var heroes = SingletonMonoBehaviour<ApiUser>.Instance.GetTHeros();
				// 装着先をチェック
				var equipTo = heroes.Where(h => h.THeroEquipWeapons != null)
					.Where(h => h.THeroEquipWeapons.Where(e => e.TWeapon != null).Select(e => e.TWeapon.Id).Contains(weapon.Id)).FirstOrDefault();
				if (equipTo != null)
				{
					// Quest decks take priority over the arena, so a hero in quest deck 2 and the
					// arena deck gets "クエスト". The arena comes next, then plain equipped.
					if (equipTo.QuestDeckNo_1.GetValueOrDefault() != 0)
					{
						ret = "クエスト";
					}
					else if (equipTo.QuestDeckNo_2.GetValueOrDefault() != 0)
					{
						ret = "クエスト";
					}
					else if (equipTo.QuestDeckNo_3.GetValueOrDefault() != 0)
					{
						ret = "クエスト";
					}
					else if (equipTo.IsArenaDeck.Value)
					{
						ret = "アリーナ";
					}
					else
					{
						ret = "装備中";
					}
				}
				// 当該武器がサポートスロットに設定されているかのチェック
				else if (weapon.IsSupportSlot == true)
				{
					// The support label appears only when no hero has the weapon equipped.
					ret = "サポート";
				}
			}

			// Empty when the weapon is null or not in use, which DecoratExtension treats as no
			// label.
			return ret;
		}

		protected GameObject CreateMessage(string msg, Transform root)
		{
			// create object
			var obj = this.Create(this.invalidPrefab, root);
			var text = obj.GetComponentInChildren<UnityEngine.UI.Text>();
			text.text = msg;

			return obj;
		}

		protected override Transform DecoratExtension(BaseIcon icon, object data)
		{
			// activate
			icon.Enable();

			//! ルート
			var tr = icon.ExtensionRoot;
			// Old decorations are removed first, so a reused icon shows only this weapon's
			// markers.
			foreach (Transform child in tr)
			{
				Destroy(child.gameObject);
			}

			// 武器取得
			var weaponId = (int)data;
			// data must be a boxed int weapon id; the cast just above throws for any other type.
			var weapon = SingletonMonoBehaviour<ApiUser>.Instance.GetTWeapon(weaponId);
			if (weapon == null)
			{
				// An unknown id leaves the icon enabled with an empty root.
				return tr;
			}

			Debug.Assert(weapon != null, "weapon is null : weaponId = " + weaponId, null);

			// お気に入り表示
			if (weapon.IsFavorite.Value)
			{
				Create(favoPrefab, tr);
			}

			// メッセージ作成するかどうか
			var msg = GetMessage(weapon);

			if (string.IsNullOrEmpty(msg) == false)
			{
				CreateMessage(msg, tr);
			}

			// サポート武器がセットされているものか
			if (weapon.IsSupportSlot == true)
			{
				// サポート武器は無効にする
				icon.Disable();
			}
			else
			{
				// Enabled again here as well, so the final state depends only on the support flag.
				icon.Enable();
			}

			return tr;
		}
	}
}
