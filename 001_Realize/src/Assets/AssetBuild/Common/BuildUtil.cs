namespace Assets.AssetBuild.Common
{
	public static class BuildUtil
	{
		/// <summary>
		/// Sub folder of a bundle: the leading letters of its name, lower case ("ply0001_a00_body00_mdl" -> "ply",
		/// "wpn_1hs_3001_a00_mdl" -> "wpn"); "misc" when the name starts with no letter.
		/// </summary>
		public static string GetSplitDirectoryName(string bundleName)
		{
			var name = System.IO.Path.GetFileName(bundleName ?? string.Empty).ToLower();
			int n = 0;
			while (n < name.Length && name[n] >= 'a' && name[n] <= 'z') {
				n++;
			}
			return n > 0 ? name.Substring(0, n) : "misc";
		}
	}
}
