/*
 * Tunable values for the scenario message balloons live in one serializable MessageSettings under
 * the singleton's message field, and values set in the inspector replace these defaults.
 */
using System;
using UnityEngine;

namespace Realize.Scenario.Common {
	/// <summary>
	/// Tunable values of the scenario screen.
	/// </summary>
	public class ScenarioSettings : SingletonMonoBehaviour<ScenarioSettings> {
		[Serializable]
		public class MessageSettings {
			// 新しい吹き出しの位置と、古い吹き出しを一つずつずらす幅
			public Vector2	balloonAddPosition		= Vector2.zero;
			public Vector2	balloonMargin			= new Vector2( 0f, 160f );
			public float	balloonMoveSeconds		= 0.2f;
			public float	balloonFadeinSeconds	= 0.2f;
			// 1文字ごとの待ち時間
			public float	textCaptionWaitSeconds	= 0.05f;
			/// <summary>
			/// Opening rich-text tag, paired with playerNameFootTag; changing one without the other
			/// leaves a tag unclosed.
			/// </summary>
			public string	playerNameHeadTag		= "<color=#ffd200>";
			public string	playerNameFootTag		= "</color>";
			public Color	balloonBackLogColor		= new Color( 0.5f, 0.5f, 0.5f, 1f );
		}

		public MessageSettings	message	= new MessageSettings();
	}
}
