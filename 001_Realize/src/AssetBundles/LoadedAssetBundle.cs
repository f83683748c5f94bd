/*
 * Pairs a loaded AssetBundle with a reference count, and lets callers unload the bundle without
 * checking it for null first.
 */
using UnityEngine;

namespace AssetBundles
{
	public class LoadedAssetBundle
	{
		public AssetBundle mAssetBundle;
		public int mReferencedCount;

		public LoadedAssetBundle(AssetBundle assetBundle)
		{
			mAssetBundle = assetBundle;
			// A new entry starts with one reference, the load that created it.
			mReferencedCount = 1;
		}

		public void Unload(bool unloadAllLoadedObjects)
		{
			if(mAssetBundle != null)
			{
				mAssetBundle.Unload(unloadAllLoadedObjects);
			}
		}

		public override string ToString()
		{
			var result = " ref=" + mReferencedCount;
			mAssetBundle.name = result;
			return result;
		}
	}
}
