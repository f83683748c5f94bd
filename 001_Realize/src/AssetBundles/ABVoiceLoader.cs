/*
 * Fills in the audio clip of queued voice entries from asset bundles, either all at once or one at
 * a time. Add only queues entries. Load starts a request for each entry that still lacks a clip,
 * waits until every pending request finishes, then copies each asset into its entry. LoadSlow
 * waits for the loader to go idle, then loads one entry at a time with a short pause.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace AssetBundles
{
	public class ABVoiceLoader
	{
		private readonly List<HeroSetting.VoiceData> loadVoiceList = new List<HeroSetting.VoiceData>();
		
		public ABVoiceLoader() { }

		public void Add(List<HeroSetting.VoiceData> setLoadVoiceList)
		{
			loadVoiceList.AddRange(setLoadVoiceList);
		}

		public IEnumerator Load(List<HeroSetting.VoiceData> setLoadVoiceList)
		{
			loadVoiceList.AddRange(setLoadVoiceList);
			
			yield return Load();
		}

		public IEnumerator LoadSlow()
		{
			foreach( HeroSetting.VoiceData voice in loadVoiceList )
			{
				if( voice.clip == null && ! string.IsNullOrEmpty( voice.name ) ){
					yield return new WaitWhile(
						() =>
						{ 
							return ABLoader.instance.isLoadingAnything;
						}
					);

					ABOperationLoadAsset r = ABLoader.instance.LoadAsset( voice.name + ".wav", false );
					yield return r; 
					voice.clip = r.GetAsset <AudioClip>();
					yield return new WaitForSeconds( 0.05f );
				}
			}
		}

		public IEnumerator Load()
		{
			foreach( HeroSetting.VoiceData voice in loadVoiceList )
			{
				if( voice.abOperate == null && voice.clip == null && ! string.IsNullOrEmpty( voice.name ) ){
					voice.abOperate = ABLoader.instance.LoadAsset( voice.name + ".wav", false );
				}
			}

			// Entries that already have a clip are ignored, and entries with no request, such as
			// those with an empty name, count as finished.
			yield return new WaitUntil(
				() =>
				{

					return loadVoiceList
						.Where( v => v.clip == null )
						.All( v => v.abOperate == null || v.abOperate.IsDone() );
				}
			);

			foreach( HeroSetting.VoiceData voice in loadVoiceList )
			{
				if( voice.clip == null && voice.abOperate != null )
				{
					voice.clip = voice.abOperate.GetAsset <AudioClip>();
				}
			}
		}
	}
}
