/*
 * Serializable UnityEvent that invokes listeners with a BattleObject, a Character and an int.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class ItemGetEvent : UnityEvent<BattleObject, Character, int>
    {
    	public ItemGetEvent() : base () {}
    }
}
