using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace AssetImport
{
	/// <summary>
	/// Asset naming: characters "ply0001_a00_body00_mdl" (kind+number, variation, part, suffix), masks
	/// "ply0001_eye04_mdl", weapons "wpn_&lt;style&gt;_&lt;number&gt;_&lt;variation&gt;[_&lt;side&gt;]_mdl" (no side = right hand,
	/// "l" left hand, "rf" right foot), accessories "acc0001_00_mdl", stages "map0001_01_&lt;kind&gt;" and PVP maps "pvp01".
	/// </summary>
	public static class AssetNameRules
	{
		const string modelSuffix = "_mdl";
		const string leftHandSide = "_l";
		const string rightFootSide = "_rf";
		static readonly Regex maskModelName = new Regex(@"^(ply|npc)\d+_(eye|mouth)\d+_mdl$");
		static readonly Regex mapChipTableName = new Regex(@"^map\d+_\d+_chip$");
		static readonly Dictionary<string, WeaponHoldType> holdTypeByStyle = new Dictionary<string, WeaponHoldType> {
			{ "dsw", WeaponHoldType.TwoSword },
			{ "glv", WeaponHoldType.Grove },
			{ "shd", WeaponHoldType.LeftHand },
		};

		/// <summary>"ply0001_a00_body00_mdl" -> kind "ply0001".</summary>
		public class NamingCharBody
		{
			public readonly string modelKindName;

			public NamingCharBody(string modelName)
			{
				modelKindName = GetCharacterBaseName(modelName);
			}
		}

		static string BaseName(string nameOrPath)
		{
			return AssetPathUtil.FileNameWithoutExtension(nameOrPath).ToLower();
		}

		/// <summary>The prefab's name for a model name or path: file name without directory and extension.</summary>
		public static string PrefabricateName(string nameOrPath)
		{
			return AssetPathUtil.FileNameWithoutExtension(nameOrPath);
		}

		public static string BuildAccessoryModelName(int accessoryNumber, int variationNumber)
		{
			return string.Format("acc{0:0000}_{1:00}_mdl", accessoryNumber, variationNumber);
		}

		public static string MonsterModelName(int monsterId)
		{
			return string.Format("mon{0:0000}_a00_body00_mdl", monsterId);
		}

		public static string HeroSettingName(string charName)
		{
			return "herosetting_" + GetCharacterBaseName(charName);
		}

		/// <summary>The first part of a character name: "ply0001_a00_body00_mdl" -> "ply0001".</summary>
		public static string GetCharacterBaseName(string charName)
		{
			var name = BaseName(charName);
			var sep = name.IndexOf('_');
			return sep < 0 ? name : name.Substring(0, sep);
		}

		public static string PlayerEyeModelById(string baseCharName, int id)
		{
			return string.Format("{0}_eye{1:00}_mdl", baseCharName, id);
		}

		public static string PlayerMouthModelById(string baseCharName, int id)
		{
			return string.Format("{0}_mouth{1:00}_mdl", baseCharName, id);
		}

		public static bool IsCharacterMaskModelName(string name)
		{
			return maskModelName.IsMatch(BaseName(name));
		}

		/// <summary>A right-foot weapon is held in the right hand: "wpn_kck_0001_a00_rf_mdl" -> "wpn_kck_0001_a00_mdl".</summary>
		public static string RightHandWeaponName(string weaponName)
		{
			var suffix = rightFootSide + modelSuffix;
			return weaponName.EndsWith(suffix) ? weaponName.Substring(0, weaponName.Length - suffix.Length) + modelSuffix : weaponName;
		}

		/// <summary>The left-hand asset of a weapon: "wpn_glv_0001_a00_mdl" -> "wpn_glv_0001_a00_l_mdl".</summary>
		public static string LeftHandWeaponName(string weaponName)
		{
			if (!weaponName.EndsWith(modelSuffix) || weaponName.EndsWith(leftHandSide + modelSuffix)) {
				return weaponName;
			}
			return weaponName.Substring(0, weaponName.Length - modelSuffix.Length) + leftHandSide + modelSuffix;
		}

		/// <summary>By the style part of a weapon name ("dsw" two swords, "glv" gloves, "shd" shield); Unknown for other assets.</summary>
		public static WeaponHoldType GetWeaponHoldType(string weaponName)
		{
			var parts = BaseName(weaponName).Split('_');
			if (parts.Length < 2 || parts[0] != "wpn") {
				return WeaponHoldType.Unknown;
			}
			WeaponHoldType type;
			return holdTypeByStyle.TryGetValue(parts[1], out type) ? type : WeaponHoldType.Single;
		}

		public static bool IsMapChipTableName(string envName)
		{
			return mapChipTableName.IsMatch(envName.ToLower());
		}

		public static bool IsPvpSceneName(string envName)
		{
			return envName.ToLower().StartsWith("pvp");
		}

		public static string PvpMapDataName(int mapId)
		{
			return string.Format("pvp{0:00}", mapId);
		}
	}
}
