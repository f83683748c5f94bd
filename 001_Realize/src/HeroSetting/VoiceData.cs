using System;
using AssetBundles;
using UnityEngine;

namespace HeroSetting
{
	/// <summary>One voice clip by asset name (without ".wav"); clip is filled once loaded.</summary>
	[Serializable]
	public class VoiceData
	{
		public string name;
		[NonSerialized] public AudioClip clip;
		[NonSerialized] public ABOperationLoadAsset abOperate;
	}
}
