using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace HeroSetting
{
	/// <summary>
	/// Per-character settings asset ("herosetting_&lt;kind&gt;"): the voices by battle voice type.
	/// </summary>
	public class HeroSetting : ScriptableObject
	{
		public List<VoiceTypeData> voiceTypes = new List<VoiceTypeData>();

		public List<VoiceData> allVoices
		{
			get { return voiceTypes.Where(v => v != null && v.voices != null).SelectMany(v => v.voices).ToList(); }
		}
	}
}
