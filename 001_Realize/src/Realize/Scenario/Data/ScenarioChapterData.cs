/*
 * Serializable data of one scenario chapter: a message table looked up by messageId, and an action
 * list that ScenarioManager walks by index and jumps through by actionId.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Realize.Scenario.Data {
	/// <summary>
	/// One chapter of a scenario: its messages and the actions ScenarioManager runs in order.
	/// </summary>
	[Serializable]
	public class ScenarioChapterData {
		public enum ActionType {
			Message,
			Effect,
			EffectStop,
			EffectForceStop,
			SystemEffect,
			Jump,
			Selector,
		}

		[Serializable]
		public class EffectParam {
			public string	resourceName;
		}

		[Serializable]
		public class MessageParam {
			public int		messageId;
			public string	speaker;
			public string	message;
		}

		/// <summary>
		/// One flat record for every action type; ScenarioManager reads only the fields its
		/// actionType needs, such as messageId for Message or selectorList for Selector, so the
		/// others may stay at their defaults.
		/// </summary>
		[Serializable]
		public class ChapterActionParam {
			[Serializable]
			public class ActionSelector {
				public string	text;
				/// <summary>
				/// An actionId, not a list index.
				/// </summary>
				public int		jumpActionId;
			}

			public int			actionId;
			public ActionType	actionType;
			public int			messageId;
			public EffectParam	effect;
			public Vector3		effectPosition;
			public string		effectTarget;
			public int			systemEffectType;
			public float		systemEffectValue;
			public int			jumpActionId;
			public List<ActionSelector>	selectorList;
		}

		public List<MessageParam>		messageList	= new List<MessageParam>();
		public List<ChapterActionParam>	actionList	= new List<ChapterActionParam>();
	}
}
