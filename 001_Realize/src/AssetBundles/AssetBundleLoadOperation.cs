/*
 * Polled loaders for asset bundle content: a caller calls Update each frame until it returns
 * false, while MoveNext lets a coroutine yield the same object until IsDone. Each loader first
 * waits for AssetBundleManager.GetLoadedAssetBundle to hand back its bundle, then starts one async
 * request and watches it. A download error reported during that wait ends the operation before any
 * request is made. The manifest loader reuses the single-asset loader and then stores the result
 * on AssetBundleManager.
 */
using UnityEngine;
using System;
using System.Collections;

namespace AssetBundles
{
	/// <summary>
	/// Because MoveNext reports true until IsDone and Current is null, a coroutine yielding this
	/// object resumes only once the load or its download error is finished.
	/// </summary>
	public abstract class AssetBundleLoadOperation : IEnumerator
	{
		public object Current
		{
			get
			{
				return null;
			}
		}

		public bool MoveNext()
		{
			return !IsDone();
		}

		public void  Reset()
		{
		}

		/// <summary>
		/// Returns true while the caller should keep calling it and false once the work is over.
		/// </summary>
		abstract public bool Update();

		abstract public bool IsDone();

		abstract public bool IsDownloadError();

		abstract public string ErrorMessage();
	}

	public class AssetBundleLoadLevelOperation : AssetBundleLoadOperation
	{
		public AssetBundleLoadLevelOperation(string assetbundleName, string levelName, bool isAdditive, System.Action<string> postLoadProcess = null)
		{
			assetBundleName = assetbundleName;
			this.levelName = levelName;
			this.isAdditive = isAdditive;
			this.postLoadProcess = postLoadProcess;
		}

		public override bool Update()
		{
			if(request != null)
			{
				// The callback runs only once: it is cleared after the first call, so later Update
				// calls just return false.
				if(request.isDone)
				{
					if(postLoadProcess != null)
					{
						postLoadProcess(levelName);
						postLoadProcess = null;
					}
					return false;
				}
				return true;
			}

			// A null bundle means it is not ready yet; downloadingError is refreshed on every
			// wait, and returning true keeps the polling going.
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(assetBundleName, out downloadingError);
			if(bundle != null)
			{
				if(isAdditive)
				{
					request = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName, UnityEngine.SceneManagement.LoadSceneMode.Additive);
				}
				else
				{
					request = UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(levelName, UnityEngine.SceneManagement.LoadSceneMode.Single);
				}
				request.allowSceneActivation = true;
				return true;
			}
			else
			{
				return true;
			}
		}

		public override bool IsDone()
		{
			// Return if meeting downloading error.
			// m_DownloadingError might come from the dependency downloading.
			if(request == null && downloadingError != null)
			{
				Debug.LogError("[AssetBundleOperation] " + downloadingError);
				return true;
			}

			return request != null && request.isDone;
		}

		public override bool IsDownloadError()
		{
			return !string.IsNullOrEmpty(downloadingError);
		}

		public override string ErrorMessage()
		{
			return downloadingError;
		}

		protected string assetBundleName;
		protected string levelName;
		protected bool isAdditive;
		protected string downloadingError;
		protected AsyncOperation request;
		private System.Action<string> postLoadProcess;
	}

	public abstract class AssetBundleLoadAssetOperation : AssetBundleLoadOperation
	{
		abstract public T GetAsset<T>() where T : UnityEngine.Object;
		abstract public string GetAssetName();
	}

	public class AssetBundleLoadAssetOperationFull : AssetBundleLoadAssetOperation
	{
		public AssetBundleLoadAssetOperationFull(string bundleName, string assetName, System.Type type, System.Action<UnityEngine.Object> postLoadProcess)
		{
			this.assetBundleName = bundleName;
			this.assetName = assetName;
			this.assetType = type;
			this.postLoadProcess = postLoadProcess;
			this.loadedAsset = null;
			this.endOfLoad = false;
			// The counter is pre-incremented from 1, so the first operation gets id 2; the id only
			// shows up in ToString.
			serialId = ++sourceSerialId;
		}

		public override T GetAsset<T>()
		{
			if (loadedAsset != null)
				return loadedAsset as T;
			else
				return null;
		}

		public override string GetAssetName()
		{
			return assetName;
		}

		private static int sourceSerialId = 1;
		private readonly System.Action<UnityEngine.Object> postLoadProcess;
		private readonly int serialId;

		// 個別ダウンロード
		public override bool Update()
		{
			// Set on the tick the request finishes, so every later call stops at once.
			if(endOfLoad)
			{
				return false;
			}

			if(request != null)
			{
				if(!request.isDone)
				{
					return true;
				}

				// The flag is set before the callback, so a throwing callback is logged and never
				// run a second time.
				endOfLoad = true;
				loadedAsset = request.asset;
				try
				{
					if(postLoadProcess != null)
					{
						postLoadProcess(loadedAsset);
					}
				}
				catch(System.Exception cause)
				{
					Debug.LogError("[AssetBundleOperation] post load process error : " + cause);
				}

				// Asks the manager to release the bundle once the asset is out; returning true
				// gives one more tick, and the next call returns false through endOfLoad.
				AssetBundleManager.ReqUnloadAssetBundle(assetBundleName);
				return true;
			}
			LoadedAssetBundle bundle = AssetBundleManager.GetLoadedAssetBundle(assetBundleName, out downloadingError);
			if(bundle == null)
			{
				return true;
			}

			// 通常のダウンロード
			try
			{
				// If starting the load throws, the error is logged and false ends polling while
				// request stays null.
				request = bundle.mAssetBundle.LoadAssetAsync(assetName, assetType);
				return true;
			}
			catch(System.Exception cause)
			{
				Debug.LogError("[AssetBundleOperation] could not load asset: " + assetName + " type=" + assetType + " cause=" + cause);
				return false;
			}
		}

		public override bool IsDone()
		{
			// Return if meeting downloading error.
			// m_DownloadingError might come from the dependency downloading.
			if(request == null && downloadingError != null)
			{
				return true;
			}

			return request != null && request.isDone;
		}

		public override bool IsDownloadError()
		{
			return !string.IsNullOrEmpty(downloadingError);
		}

		public override string ErrorMessage()
		{
			return downloadingError;
		}

		public override string ToString()
		{
			return String.Format("ABLoadAssetFull(asset:{0} eol:{1} bundle:{2} type:{3} err:{4} asset:{5} post:{6} id:{7})"
					, assetName
					, endOfLoad
					, this.assetBundleName
					, "" + this.assetType
					, downloadingError
					, request != null ? "" + request.asset : "req=null"
					, postLoadProcess
					, serialId
					);
		}

		protected string assetBundleName;
		protected string assetName;
		protected string downloadingError;
		private bool endOfLoad;
		protected UnityEngine.Object loadedAsset;
		protected AssetBundleRequest request;
		protected System.Type assetType;
	}

	public class AssetBundleLoadManifestOperation : AssetBundleLoadAssetOperationFull
	{
		public AssetBundleLoadManifestOperation (string bundleName, string assetName, System.Type type)
			: base(bundleName, assetName, type, null)
		{
			Debug.Log("AssetbundleLoadManifestOperation:" + bundleName + " " + assetName + " " + type);
		}

		public override bool Update()
		{
			base.Update();

			// base.Update already took the asset once the request finished; from then on the
			// manifest is stored on the manager on every call.
			if(request != null && request.isDone)
			{
				AssetBundleManager.assetBundleManifestObject = GetAsset<AssetBundleManifest>();
				return false;
			}
			else
			{
				return true;
			}
		}
	}
}
