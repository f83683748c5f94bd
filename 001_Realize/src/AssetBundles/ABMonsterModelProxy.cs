/*
 * Loads a monster model from asset bundles under this GameObject and wires it into the Monster
 * view and behaviour-tree AI components beside it. Those components are cached by OnValidate, or
 * by Awake when the editor has not set them. Load builds the model through a CharacterFactory,
 * which then backs loadedAnimator and loadedHeroSetting. The AI is disabled from the start of a
 * load until the model is built and the view is initialised.
 */
using UnityEngine;
using System.Collections;
using Realize.Battle.View;

namespace AssetBundles
{
	public class ABMonsterModelProxy : MonoBehaviour 
	{
		[SerializeField] UnityEngine.RuntimeAnimatorController baseAnimatorController;
		[SerializeField] int monsterMasterId; // Inspectorで初期設定

		AssetImport.CharacterFactory factory;

		public Animator loadedAnimator {
			// Reads through factory, so this property and loadedHeroSetting work only after Load
			// has created the factory; before that, factory is null.
			get { return factory.animator; }
		}
		public HeroSetting.HeroSetting loadedHeroSetting
		{
			get { return factory.loadedHeroSetting; }
		}

		// ABMonsterModelProxyと同じGameObjectに付くComp
		public Monster monsterView { get; private set; }
		public BehaviourTreeAIControl btAiControl { get; private set; }

		void Awake()
		{
			// InspectorのContextMenuから呼ばない場合はAwakeでセット
			if(monsterView == null || btAiControl == null)
				OnValidate();
		}
		void OnValidate()
		{
			monsterView = GetComponent<Monster>();
			btAiControl = GetComponent<BehaviourTreeAIControl>();
		}

		public IEnumerator Load()
		{
			if(monsterMasterId <= 0)
			{
				Debug.LogError("[ABMonsterModelProxy] master id = " + monsterMasterId, gameObject);
				yield break;
			}

			yield return Load(monsterMasterId, baseAnimatorController);
		}

		public IEnumerator Load(int masterId, RuntimeAnimatorController animatorController=null)
		{
			if(masterId <= 0)
			{
				Debug.LogError("[ABMonsterModelProxy] master id = " + masterId, gameObject);
			}

			if(btAiControl != null)
				btAiControl.DisableAIControl();

			// A null argument falls back to the Inspector controller, so Load() and Load(id) both
			// use baseAnimatorController.
			var animCtrl = animatorController != null ? animatorController : baseAnimatorController;
			factory = new AssetImport.CharacterFactory();
			factory.Monster(masterId).
				SetScaleTarget(AssetImport.ModelScaleTarget.InBattle).
				AnimatorController(animCtrl).
				CreateCharRoot(false).
				SetParent(this.transform).
				BattleSe();
			yield return factory.Build();
			factory.ShowChar(true);

			// With a Monster view, the AI is re-enabled later in InitMonsterView; without one it
			// is re-enabled here, because InitMonsterView then returns at once.
			if(monsterView != null)
				monsterView.seEmitter = factory.seEmitter;
			else if(btAiControl != null)
				btAiControl.EnableAIControl();

			InitMonsterView();
		}

		public void InitMonsterView()
		{
			if(monsterView == null) return;

			//AnimatorOverrideControllerを合成終了後のAnimatorをセット
			monsterView.animator = loadedAnimator;
			monsterView.Init();

			if (btAiControl != null)
				btAiControl.EnableAIControl();
		}
	}
}
