using System.Collections;
using AssetBundles;
using Realize.Net.Master;
using UnityEngine;

namespace AssetImport
{
	/// <summary>
	/// Loads one model to exhibit (gacha, synthesis): a weapon, an accessory, or a character with a weapon.
	/// With destroyPrevious each build first destroys the object of the build before.
	/// </summary>
	public class ExhibitionFactory
	{
		readonly bool destroyPrevious;
		CharacterFactory charFactory;

		public GameObject loadedObject { get; private set; }

		public ExhibitionFactory(bool destroyPrevious)
		{
			this.destroyPrevious = destroyPrevious;
		}

		/// <summary>The model of the weapon, accessory or hero with this master id (looked up in that order).</summary>
		public IEnumerator Build(int itemId)
		{
			var cache = MasterDataCache.Instance;
			var weapon = cache.Get<MWeapons>(itemId);
			if (weapon != null) {
				yield return BuildWeaponOrAccessory(weapon.ModelName);
				yield break;
			}
			var accessory = cache.Get<MAccessories>(itemId);
			if (accessory != null) {
				yield return BuildWeaponOrAccessory(accessory.ModelName);
				yield break;
			}
			var hero = cache.Get<MHeroes>(itemId);
			if (hero != null) {
				yield return BuildCharWithWeapon(hero.ModelName, null, new string[0]);
				yield break;
			}
			Debug.LogError("[ExhibitionFactory] no model for item " + itemId);
		}

		public IEnumerator BuildWeaponOrAccessory(string modelName)
		{
			Forget();
			if (AssetNameRules.GetWeaponHoldType(modelName) != WeaponHoldType.Unknown) {
				var weaponLoader = new ABWeaponLoader();
				weaponLoader.scaleTarget = ModelScaleTarget.Exhibition;
				yield return weaponLoader.Load(modelName, 0);
				var weapons = weaponLoader.weapons;
				loadedObject = weapons.Length > 0 ? weapons[0].gameObject : null;
			} else {
				var accLoader = new ABAccessoryLoader();
				yield return accLoader.Load(modelName);
				loadedObject = accLoader.accessories.Length > 0 ? accLoader.accessories[0].gameObject : null;
			}
		}

		/// <summary>The character holding the weapon (if any), playing the first animation in its idle state.</summary>
		public IEnumerator BuildCharWithWeapon(string charModelName, string weaponModelName, string[] animationNames)
		{
			Forget();
			charFactory = new CharacterFactory();
			charFactory.Player(new MHeroes { ModelName = charModelName }).SetScaleTarget(ModelScaleTarget.ExhibitionCharacterWeapon);
			if (!string.IsNullOrEmpty(weaponModelName)) {
				charFactory.Weapon(new[] { weaponModelName });
			}
			if (animationNames.Length > 0 && !string.IsNullOrEmpty(animationNames[0])) {
				charFactory.Animation("stub_idle", animationNames[0]);
			}
			yield return charFactory.Build();
			charFactory.ShowChar(true).ShowWeapon(0, true);
			loadedObject = charFactory.loader != null ? charFactory.loader.charRoot : null;
		}

		void Forget()
		{
			if (destroyPrevious) {
				if (charFactory != null) {
					charFactory.Dispose();
				} else if (loadedObject != null) {
					Object.Destroy(loadedObject);
				}
			}
			charFactory = null;
			loadedObject = null;
		}
	}
}
