using System.Linq;
using System.Text.RegularExpressions;
using AssetBundles;

namespace AssetImport
{
	/// <summary>
	/// A variation of a model is its base model ("a00") with other textures: "wpn_1hs_3001_b01_mdl" loads
	/// "wpn_1hs_3001_a00_mdl" and puts "wpn_1hs_3001_b01_tex" in place of "wpn_1hs_3001_a00_tex".
	/// A model that exists as it is loads as it is.
	/// </summary>
	public class VariationNameResolver
	{
		public const string baseVariation = "a00";
		static readonly Regex variationPart = new Regex(@"^[a-z]\d\d$");

		public string loadModelName { get; private set; }
		public string variationString { get; private set; }
		/// <summary>Textures of the base model to replace (lower case, with "_tex").</summary>
		public string[] orgTextureNames { get; private set; }
		/// <summary>The variation textures, index for index with orgTextureNames.</summary>
		public string[] textureAssetNames { get; private set; }

		public bool isLoadableVariationTexs {
			get { return textureAssetNames.Length > 0 && textureAssetNames.All(ABLoader.instance.Exist); }
		}

		public VariationNameResolver(string assetPath)
		{
			var name = AssetPathUtil.FileNameWithoutExtension(assetPath);
			var parts = name.ToLower().Split('_');
			var vi = System.Array.FindIndex(parts, p => variationPart.IsMatch(p));
			variationString = vi >= 0 ? parts[vi] : string.Empty;
			loadModelName = name;
			orgTextureNames = new string[0];
			textureAssetNames = new string[0];
			if (vi < 0 || variationString == baseVariation || !name.ToLower().EndsWith("_mdl") || ABLoader.instance.Exist(name)) {
				return;
			}
			parts[vi] = baseVariation;
			var baseName = string.Join("_", parts);
			var lowerName = name.ToLower();
			loadModelName = baseName;
			orgTextureNames = new[] { baseName.Substring(0, baseName.Length - 4) + "_tex" };
			textureAssetNames = new[] { lowerName.Substring(0, lowerName.Length - 4) + "_tex" };
		}
	}
}
