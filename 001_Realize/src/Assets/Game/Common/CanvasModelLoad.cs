/*
 * Shows one 3D model under modelParent, rendered by modelCamera and sorted through the canvas. The
 * model is either a hero with its equipped weapons and accessories, loaded asynchronously through
 * LoadSceneAsset, or a single weapon or accessory loaded by name through an ExhibitionFactory
 * coroutine. Every load first calls DisposeFactory, which disposes the hero factory, destroys
 * whatever sits under modelParent, resets its rotation and stops auto-rotation, so only the newest
 * model remains. The pos, angle and scale fields keep the last placement and are applied when the
 * asynchronous hero load completes. The hero root is also handed to the drag helper so the user
 * can rotate it.
 */
using UnityEngine;
using System.Collections;
using Assets.UI.Button;
using Assets.UI.LoadAsset;
using AssetBundles;

using System.Linq;

using Realize.Net.Model;

namespace Assets.Game.Common
{
	public class CanvasModelLoad : MonoBehaviour
	{
		[SerializeField]
		private Transform modelParent;

		[SerializeField]
		private Camera modelCamera;

		[SerializeField]
		private Canvas canvas;

		[SerializeField]
		private DragRotationHelper dragHelper;

		/// <summary>
		/// Stamp of the hero load still pending in LoadSceneAsset; -1 means none. Any positive
		/// value is cancelled before a new hero load starts, and the completion callback sets it
		/// back to -1.
		/// </summary>
		private long lastLoadModelStamp = -1;

		private AssetImport.CharacterFactory heroFactory;
		private AssetImport.ExhibitionFactory exFactory;

		/// <summary>
		/// Root of the current hero model, assigned only in SetupCharactorModel, so
		/// ChangeModelPositon needs a hero model to have been set up first.
		/// </summary>
		private GameObject root;
		private Vector3 pos;
		private Vector3 angle;
		private Vector3 scale;
		private IEnumerator autoRotate;

		private void Start()
		{
			// The model stays hidden until a caller loads something and shows it.
			SetModelVisible(false, true);
		}

		public void SetModelVisible(bool visible, bool dragMode = true)
		{
			modelParent.gameObject.SetActive(visible);
			// Resets the drag rotation to the stored angle on every show or hide, so an earlier
			// drag does not carry over.
			dragHelper.ResetRotate(angle);
			// The drag area is active only while the model is visible and dragMode is true.
			dragHelper.gameObject.SetActive(visible && dragMode);
		}

		/// <summary>Modelの位置を変えるための処理。捜索で使っているが、本来は必要ない＆いらない処理</summary>
		public void ChangeModelPositon(Vector3 pos, Vector3 angle, Vector3 scale)
		{
			// Stored as well as applied, so later calls to SetModelVisible reset the drag rotation
			// to this new angle.
			this.pos = pos;
			this.angle = angle;
			this.scale = scale;

			root.transform.localPosition = pos;
			root.transform.localEulerAngles = angle;
			root.transform.localScale = scale;
		}

		public void LoadHeroModel(THero hero, Vector3 pos, Vector3 angle, Vector3 scale, int layer, int cameraDepth, System.Action callback = null)
		{
			// Runs before the null check, so passing null clears the current model and leaves
			// nothing shown.
			DisposeFactory();
			if (hero == null)
			{
				return;
			}

			this.pos = pos;
			this.angle = angle;
			this.scale = scale;

			SetCanvasLayer(layer);
			modelCamera.depth = cameraDepth;
			dragHelper.ChangeDragArea(pos);

			if(this.lastLoadModelStamp > 0)
			{
				LoadSceneAsset.Instance.StopLoadingAsynchrony(this.lastLoadModelStamp);
			}

			// Only slots whose Id is set are passed on; for example, two weapon slots with one
			// empty give a one-item weapon list.
			var weapons = hero.THeroEquipWeapons.Where(w => w.Id != null).Select(w => w.TWeapon).ToList();
			var accessoryIds = hero.THeroEquipAccessorys.Where(a => a.Id != null).Select(a => a.TAccessory.MAccessoryId.Value).ToList();
			this.lastLoadModelStamp = LoadSceneAsset.Instance.CreateCharaFactoryAsynchronise(hero.MHeroId.Value, ref weapons, ref accessoryIds, (obj) =>
			{
				// Cleared first so that a later LoadHeroModel does not try to cancel a load that
				// has already finished.
				this.lastLoadModelStamp = -1;
				this.SetupCharactorModel(obj);
				if (callback != null)
				{
					callback();
				}
			});
		}

		public IEnumerator LoadModelForModelName(string modelName, Vector3 pos, Vector3 scale, int layer, int cameraDepth)
		{
			DisposeFactory();

			// Created once and kept, since DisposeFactory does not release it; later calls reuse
			// it, and AutoRotateProc reads its last loaded object.
			if (exFactory == null)
			{
				exFactory = new AssetImport.ExhibitionFactory(true);
			}

			// With an empty name the previous model has still been cleared by DisposeFactory, so
			// nothing is shown.
			if (string.IsNullOrEmpty(modelName))
			{
				yield break;
			}

			this.pos = pos;
			this.scale = scale;

			SetCanvasLayer(layer);
			modelCamera.depth = cameraDepth;

			// ロード
			yield return exFactory.BuildWeaponOrAccessory(modelName);

			GameObject weapon = exFactory.loadedObject;

			// The clear runs before the loaded object is parented to modelParent below, so that
			// object is not among the children destroyed.
			DisposeFactory();

			// 表示位置・スケール設定
			weapon.transform.SetParent(this.modelParent);
			// Only pos and scale are stored here; angle keeps its previous value, and this object
			// is not handed to the drag helper.
			weapon.transform.localPosition = pos;
			weapon.transform.localRotation = new Quaternion(0, 180, 0, 0);
			weapon.transform.localScale = scale;
		}

		public void SetAutoRotateX(float rotateX, float delay)
		{
			if (autoRotate != null)
			{
				StopCoroutine(autoRotate);
			}

			// rotateX is degrees per second around Y. With 30 and a 60 fps frame of about 0.0167
			// s, each frame adds about 0.5 degrees.
			autoRotate = AutoRotateProc(rotateX, delay);
			StartCoroutine(autoRotate);
		}

		private IEnumerator AutoRotateProc(float rotateX, float delay)
		{
			Transform target;
			// The target is chosen once, before the delay. It is the hero root if a hero factory
			// exists, otherwise the last exhibition object, otherwise the coroutine ends.
			if(heroFactory != null)
			{
				target = heroFactory.loader.charRoot.transform;
			}
			else if(exFactory != null)
			{
				target = exFactory.loadedObject.transform;
			}
			else
			{
				yield break;
			}

			yield return new WaitForSeconds(delay);

			// Keeps rotating until SetAutoRotateX or DisposeFactory stops the coroutine.
			while (true)
			{
				Vector3 angle = target.eulerAngles;
				angle.y += Time.deltaTime * rotateX;
				target.eulerAngles = angle;
				yield return null;
			}
		}

		private void SetupCharactorModel(object obj)
		{
			// Clears anything loaded while the hero was loading, such as a model from
			// LoadModelForModelName.
			DisposeFactory();

			var factory = obj as AssetImport.CharacterFactory;
			if(factory == null)
			{
				return;
			}

			var loader = factory.loader;
			root = loader.charRoot;
			this.dragHelper.SetRotateObject(root);
			root.transform.SetParent(this.modelParent); // 位置等を設定して、親には最後に設定する
			// Local values are written after reparenting, so placement is relative to modelParent
			// whatever the world transform was.
			root.transform.localPosition = pos;
			root.transform.localEulerAngles = angle;
			root.transform.localScale = scale;
			factory.ShowChar(true);
			// Only weapon slot 0 is made visible.
			factory.ShowWeapon(0, true);
			factory.ShowAllAccessory(true);
			this.heroFactory = factory;
		}

		private void SetCanvasLayer(int layer)
		{
			this.canvas.sortingOrder = layer;
		}

		private void DisposeFactory()
		{
			if(this.heroFactory != null)
			{
				this.heroFactory.Dispose();
				this.heroFactory = null;
			}
			// FactoryとRootを別に管理してるので、大元を破棄
			if(this.modelParent != null)
			{
				// Destroy takes effect at the end of the frame, so these children still exist
				// until then.
				foreach(Transform t in this.modelParent)
				{
					Destroy(t.gameObject);
				}
				// 前回の回転の影響を削除
				this.modelParent.eulerAngles = Vector3.zero;
			}

			if(this.autoRotate != null)
			{
				// The field is not cleared here; SetAutoRotateX replaces it on the next start.
				StopCoroutine(this.autoRotate);
			}
		}

		public void CameraEnabled(bool active)
		{
			modelCamera.enabled = active;
		}
	}
}
