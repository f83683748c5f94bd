/*
 * Shows objects tied to a rarity and loads a hero body spine under spineRoot for a result display.
 * SetRareAndActive switches the rareStates groups on or off. Both load methods clear spineRoot,
 * instantiate the prefab, set spineLoaded to false and set it back to true only when
 * HeroSpineItem's init callback fires, so callers can poll it.
 */
using UnityEngine;
using Realize.Net.Api;
using Realize.Net.Model;

public class GachaRareActive : MonoBehaviour {

	[System.Serializable]
	public class State{
		public int rare;
		public GameObject[] activeObjs;
	}

	public State[] rareStates;
	[SerializeField]
	private GameObject obj;

	[SerializeField]
	private GameObject heroSpinePrefab;
	[SerializeField]
	private Transform spineRoot;


	/// <summary>
	/// spineが準備できたか
	/// </summary>
	public bool spineLoaded{
		get;
		set;
	}

	/// <summary>
	/// Sets the rare and active.
	/// </summary>
	/// <param name="rare">Rare.</param>
	public void SetRareAndActive (int rare) {
		this.gameObject.SetActive (true);
		// Every state is visited: groups whose rare matches are activated and the rest are
		// deactivated, with null entries skipped. An object listed under several states ends up as
		// the last visited state sets it.
		for(int i = 0; i < rareStates.Length; i++){
			if (rareStates[i].rare == rare) {
				for (int intCount = 0; intCount < rareStates[i].activeObjs.Length; intCount++) {
					if (rareStates[i].activeObjs[intCount] != null) {
						rareStates[i].activeObjs[intCount].SetActive (true);
					}
				}
			} else {
				for (int intCount = 0; intCount < rareStates[i].activeObjs.Length; intCount++) {
					if (rareStates[i].activeObjs[intCount] != null) {
						rareStates[i].activeObjs[intCount].SetActive (false);
					}
				}
			}
		}
	}

	/// <summary>
	/// ヒーローのボディスパインをロード
	/// </summary>
	/// <param name="mHeroId">MではなくtのヒーローIDを入れてください</param>
	public void LoadSpine(int mHeroId){
		spineLoaded = false;

		//一旦削除
		foreach (Transform child in spineRoot) {
			// Destroy takes effect at the end of the frame, so the loop can keep iterating the
			// children while it queues them.
			GameObject.Destroy (child.gameObject);
		}

		GameObject spine = GameObject.Instantiate (heroSpinePrefab);
		spine.transform.SetParent (spineRoot.transform);
		spine.transform.localScale = Vector3.one;
		spine.transform.localPosition = new Vector3(0, 110, 0);
		spine.GetComponent<Assets.Game.Common.HeroSpineItem> ().Init (mHeroId, Assets.Game.Common.HeroSpineItem.MODE.REINCARNATION_RESULT, ()=>{ spineLoaded = true; });

		obj.SetActive (false);
	}

	/// <summary>
	/// ヒーローのボディスパインをロード(free/jouke/event の合成)
	/// </summary>
	/// <param name="mHeroId">MではなくtのヒーローIDを入れてください</param>
	public void LoadSpineForHeroMixer(int mHeroId, Transform loadingParent){
		spineLoaded = false;

		//一旦削除
		foreach (Transform child in spineRoot) {
			GameObject.Destroy (child.gameObject);
		}

		GameObject spine = GameObject.Instantiate (heroSpinePrefab);
		spine.transform.SetParent (loadingParent);
		// Kept at zero scale under loadingParent while loading, then moved into spineRoot at full
		// scale and positioned when the callback runs.
		spine.transform.localScale = Vector3.zero;
		spine.GetComponent<Assets.Game.Common.HeroSpineItem> ().Init (mHeroId, Assets.Game.Common.HeroSpineItem.MODE.REINCARNATION_RESULT, ()=>{
			spine.transform.SetParent (spineRoot.transform);
			spine.transform.localScale = Vector3.one;
			spine.transform.localPosition = new Vector3(46, 168, 0);
			spineLoaded = true;
		});
		obj.SetActive (false);
	}
}
