using System;
using System.Collections.Generic;

namespace Realize.Battle.Model
{
	/// <summary>One active skill's data: mana cost, cooldown and hit.</summary>
	[Serializable]
	public class SkillAttackData
	{
		public int id;
		public string skillName;
		public float mp;
		public float coolTime;
		public float damage = 10f;
		public float range = 5f;
	}

	/// <summary>The timeline events of one motion.</summary>
	[Serializable]
	public class TimelineEventList
	{
		public List<TimelineEvent> events = new List<TimelineEvent>();
	}

	[Serializable]
	public class TimelineEvent
	{
		public float time;
		public TimelineEventType type;
		public string[] parameters;
	}

	/// <summary>A passive skill at a level: its condition and its effect values (PassiveConditionType/PassiveEffectType).</summary>
	[Serializable]
	public class PassiveSkillData
	{
		public int id;
		public int level;
		public int conditionType;
		public double[] conditionValues;
		public int effectType;
		public double[] effectValues;
	}

	/// <summary>The score of both teams.</summary>
	public class GameScore
	{
		public ushort aScore;
		public ushort bScore;
	}

	/// <summary>An object on the map that can be owned (items and the like).</summary>
	public class BattleObject
	{
		public Player owner;
	}

	public class BattleItem : BattleObject
	{
	}

	/// <summary>An attack in flight (its collider).</summary>
	public class AttackData
	{
	}

	/// <summary>How a status shows on the HUD.</summary>
	public class StatusViewData
	{
	}
}
