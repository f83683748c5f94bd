/*
 * Wraps one WWW download, either a plain URL or a versioned asset bundle fetched from the local
 * cache by hash and crc. The caller polls Update until isDone is true or error is set. A failed
 * request is thrown away and started again, and each restart shows the retry popup when the
 * manager allows it. The popup is hidden once a download that needed retries succeeds.
 */
using UnityEngine;
using System;
using Assets.UI.Dialog;

namespace AssetBundles
{
	public class Downloader : IDisposable
	{
		private WWW www;

		public string url { get; private set; }
		public Hash128 hash { get; private set; }
		public uint crc { get; private set; }
		public bool isDone { get; private set; }
		public string error { get; private set; }
		public int retryCount { get; private set; }

		private bool isDownloadingBundle;

		public AssetBundle assetBundle
		{
			get { return (www != null) ? www.assetBundle : null; }
		}

		public static Downloader Download(string url)
		{
			Downloader d = new Downloader ();
			d.url = url;
			d.isDownloadingBundle = false;
			d.retryCount = 0;

			d.StartRequest ();

			return d;
		}

		public static Downloader DownloadBundle(string url, Hash128 hash, uint crc = 0)
		{
			Downloader d = new Downloader ();
			d.url = url;
			d.hash = hash;
			d.crc = crc;
			d.isDownloadingBundle = true;
			d.retryCount = 0;

			d.StartRequest ();

			return d;
		}

		public void Update()
		{
			// Once error is set, Update does nothing more, so the caller must check error as well
			// as isDone.
			if (!string.IsNullOrEmpty (error)) // ダウンロード失敗.
			{
				return;
			}
			if (www == null) // wwwが空.
			{
				error = "unknown error: " + url;
				return;
			}
			if (!string.IsNullOrEmpty (www.error)) // wwwでエラー.
			{
				// リトライ中ポップアップ出力.
				if (AssetBundleManager.isDisplayRetryPop == true)
				{
					SingletonMonoBehaviour<AssetReloadingPopup>.Instance.Show (false);
				}

				// Each www error restarts the request; retryCount just counts restarts and decides
				// whether the popup is closed on success.
				retryCount++;
				Debug.LogWarning ("Retry AssetBundle download (" + retryCount + "): " + url + " progress:" + www.progress);
				this.StartRequest ();
				return;
			}
			if (www.isDone) // ダウンロード成功.
			{
				// リトライチェック.
				if (this.retryCount > 0)
				{
					Debug.Log ("Retry OK AssetBundle download (" + retryCount + "): " + url);
					// リトライ中ポップを閉じる.
					SingletonMonoBehaviour<AssetReloadingPopup>.Instance.Hide ();
				}
				isDone = true;
				return;
			}
		}

		private void StartRequest()
		{
			// Disposes the previous WWW before a new one replaces it, so a retry never keeps two
			// live requests.
			this.Dispose (true);
			if (this.isDownloadingBundle)
			{
				// The hash and crc choose the cached copy, so a matching version skips the
				// network.
				www = WWW.LoadFromCacheOrDownload (url, hash, crc);
			}
			else
			{
				www = new WWW (url);
			}
		}

		protected virtual void Dispose(bool disposing)
		{
			if (www != null)
			{
				www.Dispose ();
				www = null;
			}
		}

		public void Dispose()
		{
			Dispose (true);
		}
	}
}
