using System;
using System.Collections.Generic;

namespace HeroSetting
{
	/// <summary>The voices of one battle voice type.</summary>
	[Serializable]
	public class VoiceTypeData
	{
		public VoiceBattleType type;
		public List<VoiceData> voices = new List<VoiceData>();
	}
}
