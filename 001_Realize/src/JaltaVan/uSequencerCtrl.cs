using System;
using System.Collections.Generic;
using UnityEngine;

namespace JaltaVan
{
	/// <summary>The sequencer the motion events follow, and the motion clips by character id and name.</summary>
	public class uSequencerCtrl : SingletonMonoBehaviour<uSequencerCtrl>
	{
		[Serializable]
		public class AnimData
		{
			public int id;
			public string animName;
			public AnimationClip animClip;
		}

		public USSequencer sequencer;
		public List<AnimData> animDataList = new List<AnimData>();
	}
}
