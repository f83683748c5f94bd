/*
 * Runs a tabbed window for one hero, with hero, weapon and accessory panels switched by three
 * buttons. Setup hides the window at zero scale and alpha, recalculates the hero's battle
 * parameters, wires the buttons and shows the hero tab, and only then asks the window controller
 * to open. Each panel's items are instantiated from prefabs the first time its tab is shown and
 * kept afterwards, tracked by three flags that Setup resets. Closing hands a destroy callback to
 * the window controller before starting the close.
 */
using UnityEngine;

// ボタン
using Assets.UI.Button;

using Realize.Net.Model;
using Realize.Net.Master;

using Assets.UI.Icon;
using Assets.Game.Common;

using Assets.Game.Util;

namespace Assets.Game.Hero
{
	public class SkillInfoPopup : MonoBehaviour
	{
		//! ウインドウコントローラー
		[SerializeField]
		private WindowController windowCtrl;

		[SerializeField]
		private UIButtonSwitch heroButton;
		[SerializeField]
		private UIButtonSwitch weaponButton;
		[SerializeField]
		private UIButtonSwitch acceButton;
		[SerializeField]
		private UIButton closeButton;

		[SerializeField]
		private GameObject heroPanel;
		[SerializeField]
		private GameObject weaponPanel;
		[SerializeField]
		private GameObject accePanel;

		//! 装備解説
		[SerializeField]
		private GameObject acceSetEffect;
		[SerializeField]
		private UnityEngine.UI.Text acceSetEffectText;

		[SerializeField]
		private GameObject heroInfoItemPrefab;
		[SerializeField]
		private GameObject weaponInfoItemPrefab;
		[SerializeField]
		private GameObject acceInfoItemPrefab;

		//! ウインドウスケール
		[SerializeField]
		private Transform windowScaleRoot;

		//! ウインドウ透過率
		[SerializeField]
		private CanvasGroup[] windowAlphaRoot;

		/// <summary>
		/// The hero shown by all three panels; set in Setup and read whenever a panel is first
		/// built.
		/// </summary>
		private THero tHero;
		private bool isInitHero = false;
		private bool isInitWeapon = false;
		private bool isInitAcce = false;

		public void Setup(THero tHero)
		{
			// The window starts invisible, and opening is left to StartOpenWindow at the end of
			// Setup.
			windowScaleRoot.localScale = Vector3.zero;
			for (int i = 0; i < windowAlphaRoot.Length; i++)
			{
				windowAlphaRoot[i].alpha = 0.0f;
			}

			this.tHero = tHero;
			// Recomputed before any panel is built, so the items read current values.
			this.tHero.UpdateBattleParameterResult();

			isInitHero = false;
			isInitWeapon = false;
			isInitAcce = false;

			var uiBtnCtrl = SingletonMonoBehaviour<UIButtonController>.Instance;
			uiBtnCtrl.SetupButton(heroButton, ShowHeroPanel, eButtonType.Init);
			uiBtnCtrl.SetupButton(weaponButton, ShowWeaponPanel, eButtonType.Init);
			uiBtnCtrl.SetupButton(acceButton, ShowAccePanel, eButtonType.Init);
			uiBtnCtrl.SetupButton(closeButton, ClickCloseButton, eButtonType.Init);

			// Runs before StartOpenWindow, so the open callback registered by InitHeroPanel is
			// already in place when the window starts opening.
			ShowHeroPanel();

			windowCtrl.StartOpenWindow();
		}

		void ShowHeroPanel()
		{
			heroButton.UpdateImg();
			weaponButton.UpdateImg(false);
			acceButton.UpdateImg(false);

			heroPanel.SetActive(true);
			weaponPanel.SetActive(false);
			accePanel.SetActive(false);
			// The set-effect panel is visible only on the accessory tab.
			acceSetEffect.SetActive(false);

			InitHeroPanel();
		}

		void ShowWeaponPanel()
		{
			heroButton.UpdateImg(false);
			weaponButton.UpdateImg();
			acceButton.UpdateImg(false);

			heroPanel.SetActive(false);
			weaponPanel.SetActive(true);
			accePanel.SetActive(false);
			acceSetEffect.SetActive(false);

			InitWeaponPanel();
		}

		void ShowAccePanel()
		{
			heroButton.UpdateImg(false);
			weaponButton.UpdateImg(false);
			acceButton.UpdateImg();

			heroPanel.SetActive(false);
			weaponPanel.SetActive(false);
			accePanel.SetActive(true);
			acceSetEffect.SetActive(true);

			InitAccePanel();
		}

		void ClickCloseButton()
		{
			// Registered before StartCloseWindow is called, so the popup is destroyed from the
			// close callback rather than at once.
			windowCtrl.SetCloseWindowCallBack(() => {
				Destroy(gameObject);
			}, true);

			windowCtrl.StartCloseWindow();
		}

		void InitHeroPanel()
		{
			// Later visits to the tab reuse the items built the first time.
			if (isInitHero)
			{
				return;
			}

			var heroInfoItemObj = Instantiate(heroInfoItemPrefab);
			heroInfoItemObj.transform.SetParent(heroPanel.transform);
			// Reset after SetParent, which keeps the world scale and so can leave a local scale
			// other than one.
			heroInfoItemObj.transform.localScale = Vector3.one;

			var heroInfo = heroInfoItemObj.GetComponent<HeroInfoItem>();
			heroInfo.Init(tHero);

			// The hero item's buttons are turned on through the window's open callback, while
			// weapon and accessory items turn theirs on right away.
			windowCtrl.SetOpenWindowCallBack((o) => {
				heroInfo.SetButtonsActive(true);
			}, true, true);

			isInitHero = true;
		}

		void InitWeaponPanel()
		{
			if (isInitWeapon)
			{
				return;
			}

			// Builds at most two weapon items, for slots 0 and 1.
			MakeWeaponParts(0);
			MakeWeaponParts(1);

			isInitWeapon = true;
		}

		private void MakeWeaponParts(int num)
		{
			// Slots beyond the equipped count are skipped, so a hero with one weapon gets one
			// item.
			if (tHero.THeroEquipWeapons.Count <= num)
			{
				return;
			}

			var weaponInfoItemObj = Instantiate(weaponInfoItemPrefab);
			weaponInfoItemObj.transform.SetParent(weaponPanel.transform);
			weaponInfoItemObj.transform.localScale = Vector3.one;

			var weaponInfo = weaponInfoItemObj.GetComponent<WeaponInfoItem>();
			// The second argument is true only for slot 0.
			weaponInfo.Init(tHero.THeroEquipWeapons[num].TWeapon, (num == 0));
			weaponInfo.SetButtonsActive(true);
		}

		void InitAccePanel()
		{
			if (isInitAcce)
			{
				return;
			}

			// Builds at most three accessory items, for slots 0 to 2.
			MakeAccessoryParts(0);
			MakeAccessoryParts(1);
			MakeAccessoryParts(2);

			//! 装備セットエフェクト
			if (this.tHero.isEquipAcceSetEffect == true)
			{
				// The set effect is read from the first equipped accessory only and its name is
				// shown; the text is cleared when no set effect is active.
				var setEffectAll = this.tHero.THeroEquipAccessorys[0].TAccessory.GetSetEffectAllHitMPassiveSkills();
				this.acceSetEffectText.text = setEffectAll.Name;
			}
			else
			{
				this.acceSetEffectText.text = string.Empty;
			}

			isInitAcce = true;
		}

		private void MakeAccessoryParts(int num)
		{
			if (tHero.THeroEquipAccessorys.Count <= num)
			{
				return;
			}

			var acceInfoItemObj = Instantiate(acceInfoItemPrefab);
			acceInfoItemObj.transform.SetParent(accePanel.transform);
			acceInfoItemObj.transform.localScale = Vector3.one;

			var acceInfo = acceInfoItemObj.GetComponent<AcceInfoItem>();
			acceInfo.Init(tHero.THeroEquipAccessorys[num].TAccessory);
			acceInfo.SetButtonsActive(true);
		}
	}
}
