/*
 * Collects load requests through chained calls and loads them in Build, a coroutine. The first
 * Build with a model name creates an ABGameCharLoader, loads the character, its animations and
 * hero setting, and creates the attacher. Later Builds reload the animations only if Animation was
 * called since. Weapon and accessory requests are cleared after each Build, so each Build loads
 * only what was queued since the last one and appends it to the weapons and accessories already
 * built. After Dispose the loader is null, so the next Build loads the character again from the
 * stored model name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssetBundles;
using Realize.Net.Master;
using UnityEngine;

namespace AssetImport
{
	/// <summary>
	/// Builds a character with weapons and accessories: the calls queue what to load, Build loads what is queued
	/// and attaches it. Everything starts hidden; the Show* calls show it. Weapons are numbered in the order added.
	/// </summary>
	public class CharacterFactory : IDisposable
	{
		/// <summary>
		/// styleId stays 0 for requests made from model names alone, as in Weapon(string[]).
		/// </summary>
		struct WeaponRequest
		{
			public string modelName;
			public int styleId;
		}

		string charModelName;
		RuntimeAnimatorController animatorController;
		bool createCharRoot = true;
		Transform parent;
		bool battleSe;
		/// <summary>
		/// Set by Animation and cleared whenever clips go to the loader, so a later Build reloads
		/// clips only when some were added. The animations list itself is never cleared, so each
		/// reload passes every clip added so far.
		/// </summary>
		bool animationsChanged;
		ModelScaleTarget scaleTarget = ModelScaleTarget.OutBattle;
		readonly List<ABAnimatorLoadData> animations = new List<ABAnimatorLoadData>();
		readonly List<WeaponRequest> weaponRequests = new List<WeaponRequest>();
		readonly List<string> accessoryRequests = new List<string>();
		/// <summary>
		/// One array per weapon request, kept in request order, which gives ShowWeapon its index:
		/// Weapon(a).Weapon(b) then Build puts a at 0 and b at 1, and a weapon queued for a second
		/// Build goes to 2.
		/// </summary>
		readonly List<ImportDataWeapon[]> weapons = new List<ImportDataWeapon[]>();
		readonly List<ImportDataAccessory> accessories = new List<ImportDataAccessory>();
		CharacterAttacher attacher;

		public ABGameCharLoader loader { get; private set; }
		public HeroSetting.HeroSetting loadedHeroSetting { get; private set; }
		/// <summary>Plays the character's battle sounds (BattleSe only).</summary>
		public AudioSource seEmitter { get; private set; }

		public Animator animator {
			get { return loader != null ? loader.animator : null; }
		}

		public CharacterFactory Player(MHeroes hero)
		{
			charModelName = hero.ModelName;
			return this;
		}

		public CharacterFactory Monster(int monsterId)
		{
			charModelName = AssetNameRules.MonsterModelName(monsterId);
			return this;
		}

		public CharacterFactory Weapon(MWeapons weapon)
		{
			weaponRequests.Add(new WeaponRequest { modelName = weapon.ModelName, styleId = weapon.MStyleId });
			return this;
		}

		public CharacterFactory Weapon(string[] modelNames)
		{
			weaponRequests.AddRange(modelNames.Select(n => new WeaponRequest { modelName = n }));
			return this;
		}

		public CharacterFactory Accessory(MAccessories[] accs)
		{
			accessoryRequests.AddRange(accs.Select(a => a.ModelName));
			return this;
		}

		/// <summary>The clip named animName plays in the controller's state stubName.</summary>
		public CharacterFactory Animation(string stubName, string animName)
		{
			animations.Add(new ABAnimatorLoadData(stubName, animName));
			animationsChanged = true;
			return this;
		}

		public CharacterFactory SetScaleTarget(ModelScaleTarget target)
		{
			scaleTarget = target;
			return this;
		}

		public CharacterFactory AnimatorController(RuntimeAnimatorController controller)
		{
			animatorController = controller;
			return this;
		}

		public CharacterFactory CreateCharRoot(bool create)
		{
			createCharRoot = create;
			return this;
		}

		public CharacterFactory SetParent(Transform parentTransform)
		{
			parent = parentTransform;
			return this;
		}

		/// <summary>Also loads the hero setting's voices and gives the character a sound emitter.</summary>
		public CharacterFactory BattleSe()
		{
			battleSe = true;
			return this;
		}

		public IEnumerator Build()
		{
			// The character is loaded only once per loader; with no model name set, only weapons
			// and accessories are loaded.
			if (loader == null && !string.IsNullOrEmpty(charModelName)) {
				loader = new ABGameCharLoader(animatorController);
				loader.createRoot = createCharRoot;
				animationsChanged = false;
				yield return loader.Load(charModelName, animations.ToArray());
				if (loader.charRoot == null) {
					// The model is not there (ABLoader logged it): nothing to attach to.
					yield break;
				}
				// Hidden before it is parented, so it stays hidden until ShowChar(true).
				loader.charRoot.SetActive(false);
				if (parent != null) {
					loader.charRoot.transform.SetParent(parent, false);
				}
				attacher = loader.CreateAttacher();
				yield return LoadHeroSetting();
			} else if (loader != null && animationsChanged) {
				animationsChanged = false;
				yield return loader.LoadAnimations(animations.ToArray());
			}

			// Without a character (no attacher) weapons are still loaded and kept, but not
			// equipped.
			foreach (var req in weaponRequests) {
				var weaponLoader = new ABWeaponLoader();
				weaponLoader.scaleTarget = scaleTarget;
				yield return weaponLoader.Load(req.modelName, req.styleId);
				var loaded = weaponLoader.weapons;
				if (attacher != null) {
					attacher.EquipWeapon(loaded);
				}
				foreach (var w in loaded) {
					w.gameObject.SetActive(false);
				}
				weapons.Add(loaded);
			}
			// Cleared so the next Build does not load these weapons again.
			weaponRequests.Clear();

			// Accessories load together in one loader, unlike weapons, which get one loader each.
			if (accessoryRequests.Count > 0) {
				var accLoader = new ABAccessoryLoader();
				yield return accLoader.Load(accessoryRequests.ToArray());
				accessoryRequests.Clear();
				if (attacher != null) {
					attacher.AttachAccessories(accLoader.accessories);
				}
				foreach (var acc in accLoader.accessories) {
					acc.gameObject.SetActive(false);
				}
				accessories.AddRange(accLoader.accessories);
			}
		}

		IEnumerator LoadHeroSetting()
		{
			if (battleSe) {
				// Added before the setting's existence is checked, so BattleSe always gives a
				// loaded character an emitter, even if it has no hero setting.
				seEmitter = loader.charRoot.AddComponent<AudioSource>();
			}
			var settingName = AssetNameRules.HeroSettingName(charModelName);
			// A missing hero setting is not an error: loadedHeroSetting stays null and no voices
			// load.
			if (!ABLoader.instance.Exist(settingName)) {
				yield break;
			}
			var req = ABLoader.instance.LoadAsset(settingName);
			yield return req;
			loadedHeroSetting = req.GetAsset<HeroSetting.HeroSetting>();
			if (battleSe && loadedHeroSetting != null) {
				yield return new ABVoiceLoader().Load(loadedHeroSetting.allVoices);
			}
		}

		public CharacterFactory ShowChar(bool show)
		{
			if (loader != null && loader.charRoot != null) {
				loader.charRoot.SetActive(show);
			}
			return this;
		}

		public CharacterFactory ShowWeapon(int index, bool show)
		{
			// An index outside the weapons built so far is ignored.
			if (0 <= index && index < weapons.Count) {
				foreach (var w in weapons[index].Where(w => w != null)) {
					w.gameObject.SetActive(show);
				}
			}
			return this;
		}

		public CharacterFactory ShowAllAccessory(bool show)
		{
			foreach (var acc in accessories.Where(a => a != null)) {
				acc.gameObject.SetActive(show);
			}
			return this;
		}

		public void RemoveAllWeapon()
		{
			if (attacher != null) {
				// Unequipped before the objects are destroyed.
				attacher.UnequipWeapon();
			}
			foreach (var w in weapons.SelectMany(ws => ws).Where(w => w != null)) {
				UnityEngine.Object.Destroy(w.gameObject);
			}
			weapons.Clear();
		}

		public void RemoveAllAccessory()
		{
			if (attacher != null) {
				attacher.DetachAccessory();
			}
			foreach (var acc in accessories.Where(a => a != null)) {
				UnityEngine.Object.Destroy(acc.gameObject);
			}
			accessories.Clear();
		}

		/// <summary>Destroys everything built.</summary>
		public void Dispose()
		{
			RemoveAllWeapon();
			RemoveAllAccessory();
			if (loader != null) {
				// The loader's Dispose destroys the character root and the masks; clearing the
				// reference lets a later Build load the character again.
				loader.Dispose();
				loader = null;
			}
			attacher = null;
		}
	}
}
