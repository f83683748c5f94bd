/*
 * Serializable UnityEvent that hands one BattleObject to each registered listener.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class ItemEvent : UnityEvent<BattleObject>
    {
    	public ItemEvent() : base () {}
	}
}
