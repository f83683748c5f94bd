/*
 * Fills a popup with the details of one skill and destroys it when the close button is clicked.
 * For active hero and weapon skills it shows the icon, the name with level, and the MP cost and
 * cooldown taken from the fields dictionary. A coroutine then loads battle data and writes the
 * description through the ActiveSkillCoroutine component on the same object. Passive hero and
 * weapon skills hide the active-only group and set name and description directly. Every setup
 * places the panel vertically with SetPosY.
 */
using Assets.UI.Button;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

using Realize.Net.Model;
using Realize.Net.Master;

using Assets.UI.Icon;
using Assets.Game.Const.Battle;

namespace Assets.Game.Common
{
	public class SkillDetailPopup : MonoBehaviour
	{
		[SerializeField]
		private Transform bgTransform;
		[SerializeField]
		private Image skillIcon;
		[SerializeField]
		private Text skillNameText;
		[SerializeField]
		private Text useMpText;
		[SerializeField]
		private Text coolDownTimeText;
		[SerializeField]
		private Text detailtext;
		[SerializeField]
		private UnityEngine.UI.Button closeButton;
		[SerializeField]
		private GameObject activeGroup;

		public void SetupHero(MHeroActiveSkills mSkill, int mHeroId, Dictionary<string, float> fields, int skillLv, int skillSlot, float worldPosY, float objHeight)
		{
			// Close destroys the whole popup object, not only the background panel.
			closeButton.onClick.AddListener(Close);

			SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(
				skillIcon, mSkill.IconName);

			// For skillLv 3 the name reads like "Name(LV.3)".
			skillNameText.text = mSkill.Name + "(LV." + skillLv + ")";
			// fields must hold both "cost" and "cooldown" keys; a missing key throws
			// KeyNotFoundException before the position and description are set.
			useMpText.text = fields["cost"].ToString();
			coolDownTimeText.text = fields["cooldown"].ToString();

			// Placed before the description coroutine starts, so the panel is positioned while its
			// text is still being fetched.
			SetPosY(worldPosY, objHeight);
			// 説明文はstreaming上にあるのでDL.
			StartCoroutine(SetupHeroSkillDetail(mSkill, mHeroId, skillLv, skillSlot));
		}

		private IEnumerator SetupHeroSkillDetail(MHeroActiveSkills mSkill, int mHeroId, int skillLv, int skillSlot)
		{
			var hero = SingletonMonoBehaviour<MasterDataCache>.Instance.Get<MHeroes>(mHeroId);
			var loader = hero.GetBattleDataLoader();
			// Waits until the hero's battle data has loaded, because the description text is built
			// from it.
			yield return loader.Load();

			// Needs an ActiveSkillCoroutine component on this popup's own object.
			var activeSkillUi = this.GetComponent<Assets.Game.Util.ActiveSkillCoroutine>();
			this.detailtext.text = activeSkillUi.ActiveskillDescription(
				mSkill.Description, skillLv, skillSlot, loader);
		}

		public void SetupWeapon(MWeaponActiveSkills mSkill, TWeapon tWeapon, Dictionary<string, float> fields, float worldPosY, float objHeight)
		{
			closeButton.onClick.AddListener(Close);

			SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(
				skillIcon, mSkill.IconName);

			// A null skill level is shown as 0, and 0 is also the level passed to the description.
			skillNameText.text = mSkill.Name + "(LV." + tWeapon.ActiveSkillLevel.GetValueOrDefault() + ")";
			useMpText.text = fields["cost"].ToString();
			coolDownTimeText.text = fields["cooldown"].ToString();

			SetPosY(worldPosY, objHeight);
			// 説明文はstreaming上にあるのでDL.
			StartCoroutine(SetupWeaponSkillDetail(mSkill, tWeapon.ActiveSkillLevel.GetValueOrDefault()));
		}

		/// <summary>
		/// Same as the TWeapon overload, but the level is given directly.
		/// </summary>
		public void SetupWeapon(MWeaponActiveSkills mSkill, int skillLv, Dictionary<string, float> fields, float worldPosY, float objHeight)
		{
			closeButton.onClick.AddListener(Close);

			SingletonMonoBehaviour<UIIconController>.Instance.UpdateIcon(
				skillIcon, mSkill.IconName);

			skillNameText.text = mSkill.Name + "(LV." + skillLv + ")";
			useMpText.text = fields["cost"].ToString();
			coolDownTimeText.text = fields["cooldown"].ToString();

			SetPosY(worldPosY, objHeight);
			// 説明文はstreaming上にあるのでDL.
			StartCoroutine(SetupWeaponSkillDetail(mSkill, skillLv));
		}

		private IEnumerator SetupWeaponSkillDetail(MWeaponActiveSkills mSkill, int skillLv)
		{
			var loader = mSkill.GetBattleDataLoader();
			yield return loader.Load();

			var activeSkillUi = this.GetComponent<Assets.Game.Util.ActiveSkillCoroutine>();
			this.detailtext.text = activeSkillUi.ActiveskillDescription(skillLv, loader);
		}

		//キャラ＆武器パッシブは実装方法が同じそうなので対応を一緒に
		public void SetPassiveSkillHero(MHeroes mHeroes, float worldPosY, float objHeight)
		{
			closeButton.onClick.AddListener(Close);

			// The cost and cooldown group is hidden for passives, so those texts are not filled.
			activeGroup.SetActive(false);
			skillNameText.text = mHeroes.HeroSkillName;
			detailtext.text = mHeroes.HeroSkillDescription;

			SetPosY(worldPosY, objHeight);
		}

		public void SetPassiveSkillWeapon(MPassiveSkills mSkill, float worldPosY, float objHeight)
		{
			closeButton.onClick.AddListener(Close);

			activeGroup.SetActive(false);
			skillNameText.text = mSkill.Name;
			// Weapon passive descriptions are always generated for level 1.
			detailtext.text = mSkill.GenerateDescription(1);
			SetPosY(worldPosY, objHeight);
		}

		private void Close()
		{
			Destroy(this.gameObject);
		}

		private void SetPosY(float worldPosY, float targetObjHeight)
		{
			// 自身のワールド座標Yをセットして
			var pos = bgTransform.position;
			// Example: with worldPosY 2 and targetObjHeight 100, the panel's world Y becomes 2,
			// and its local Y then drops by 50.
			pos.y = worldPosY;
			bgTransform.position = pos;

			// ローカル座標をtargetObjHeightの半分下げて戻す
			pos = bgTransform.localPosition;
			pos.y -= targetObjHeight / 2.0f;
			bgTransform.localPosition = pos;
		}

	}
}
