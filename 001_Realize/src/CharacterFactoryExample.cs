/*
 * Builds a character from hand-made master records with only ModelName set, covering body, two
 * weapons, two accessories and two animations, using CharacterFactory. After the first Build it
 * shows the parts on timed steps. It then adds two more weapons and an accessory, rebuilding after
 * each addition, and removes every weapon and accessory before disposing of the factory.
 */
using UnityEngine;
using System.Collections;
using AssetBundles;
using Realize.Net.Master;
using AssetImport;

public class CharacterFactoryExample : MonoBehaviour
{
	IEnumerator Start()
	{
		yield return ABLoader.Init();
	
		var mHero = new MHeroes{ ModelName = "ply0001_a00_body00_mdl" };
		var mWpn1 = new MWeapons{ ModelName = "wpn_1hs_3001_a00_mdl" };
		var mWpn2 = new MWeapons{ ModelName = "wpn_1hs_3002_a00_mdl" };
		var mAcc1 = new MAccessories{ ModelName = "acc0001_00_mdl" };
		var mAcc2 = new MAccessories{ ModelName = "acc0003_00_mdl" };
		
		var factory = new CharacterFactory();
		// Setup calls only record the parts; nothing loads until Build is yielded.
		factory.Player(mHero);
		factory.Weapon (mWpn1).Weapon (mWpn2);
		factory.Accessory(new MAccessories[]{ mAcc1 }).Accessory(new MAccessories[]{ mAcc2 });
		// Each pair maps a state name on the left to the motion name that fills it.
		factory.Animation("stub_idle", "mot_1hs_fm_cute_bt_idle")
			.Animation("stub_talk", "mot_common_both_ev_talk_loop");
		
		yield return factory.Build();
		
		yield return new WaitForSeconds(2);
		factory.ShowChar(true).ShowWeapon(0, true).ShowAllAccessory(true);
		
		yield return new WaitForSeconds(3);
		factory.ShowWeapon(1, true);
		
		yield return new WaitForSeconds(3);
		// Weapons can be added from a master record or from a list of model names; both wait for
		// the next Build.
		factory.Weapon(new MWeapons { ModelName  = "wpn_1hs_3004_a00_mdl" });
		factory.Weapon(new string[] { "wpn_bow_0000_a00_mdl" });
		yield return factory.Build();

		
		yield return new WaitForSeconds(3);
		// Indexes 2 and 3 are used only after the second Build has added two more weapons to the
		// first two.
		factory.ShowWeapon(2, true);

		yield return new WaitForSeconds(1);
		factory.ShowWeapon(3, true);

		
		yield return new WaitForSeconds(1);
		// The animator comes from the built factory, so it is wrapped only after Build has
		// finished.
		var animCtrl = new AnimatorEventChar(factory.animator);
		animCtrl.Talk();
		
		yield return new WaitForSeconds(3);
		factory.Accessory(new MAccessories[]{ new MAccessories { ModelName = "acc0004_00_mdl"} });
		yield return factory.Build();

		yield return new WaitForSeconds(3);
		factory.RemoveAllWeapon();
		
		yield return new WaitForSeconds(3);
		factory.RemoveAllAccessory();
		
		yield return new WaitForSeconds(3);
		factory.Dispose();
	}	
}
