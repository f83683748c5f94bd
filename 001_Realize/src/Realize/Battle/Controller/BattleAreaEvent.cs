/*
 * Non-generic serializable subclass, so Unity can store and show listeners for this bool event.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class BattleAreaEvent : UnityEvent<bool>
    {
    	public BattleAreaEvent() : base() {}
    }
}
