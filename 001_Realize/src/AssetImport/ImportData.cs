using System;
using System.Linq;
using UnityEngine;

namespace AssetImport
{
	public enum AccessoryCategory
	{
		/// <summary>Never hides another accessory.</summary>
		dont_hide = 0,
		/// <summary>Conflicts only with accessories at the same position.</summary>
		acc_point,
		hat,
		glasses,
		mask,
		back,
		tail,
	}

	[Serializable]
	public class ImportConfigBase
	{
	}

	[Serializable]
	public class ImportConfigChar : ImportConfigBase
	{
		public BodySizeType bodyScaleType = BodySizeType.M;
		public float accessoryScale = 1f;
		public float weaponScale = 1f;
		/// <summary>Local position of an equipped weapon in its hand.</summary>
		public Vector3 weaponEquipCorrect = Vector3.zero;
	}

	[Serializable]
	public class ImportConfigAccessory : ImportConfigBase
	{
		public AccessoryPosition position;
		public AccessoryCategory category;
		/// <summary>Scale per BodySizeType (S, M, L, XL).</summary>
		public float[] attachScales = { 1f, 1f, 1f, 1f };

		public float GetAttachScale(BodySizeType bodySize)
		{
			var i = (int)bodySize;
			return i < attachScales.Length ? attachScales[i] : 1f;
		}
	}

	/// <summary>
	/// Import data on the root of an imported model; renderers default to every renderer below it.
	/// </summary>
	public class ImportDataBase : MonoBehaviour
	{
		public string assetName;
		public Renderer[] renderers = new Renderer[0];
		[SerializeField] bool eventUnlitAllowed;

		protected virtual void Awake()
		{
			if (renderers == null || renderers.Length == 0) {
				renderers = GetComponentsInChildren<Renderer>(true);
			}
		}

		public bool isEventUnlitAllowed()
		{
			return eventUnlitAllowed;
		}

		public void EnableRenderer(bool enable)
		{
			foreach (var r in renderers.Where(r => r != null)) {
				r.enabled = enable;
			}
		}
	}

	public class ImportDataChar : ImportDataBase
	{
		public Transform rightWeapon;
		public Transform leftWeapon;
		public Transform facialBaseBone;
		[SerializeField] ImportConfigChar config = new ImportConfigChar();

		public ImportConfigChar GetConfig()
		{
			return config;
		}

		/// <summary>The child named after the position, created under the model root when missing.</summary>
		public Transform CreateAccessoryPoint(AccessoryPosition position)
		{
			var pointName = position.ToString();
			var point = GetComponentsInChildren<Transform>(true).FirstOrDefault(t => t.name == pointName);
			if (point == null) {
				point = new GameObject(pointName).transform;
				point.SetParent(transform, false);
			}
			return point;
		}
	}

	public class ImportDataWeapon : ImportDataBase
	{
		public WeaponHoldType weaponHoldType = WeaponHoldType.Single;
	}

	public class ImportDataAccessory : ImportDataBase
	{
		[SerializeField] ImportConfigAccessory config = new ImportConfigAccessory();

		public ImportConfigAccessory GetConfig()
		{
			return config;
		}
	}
}
