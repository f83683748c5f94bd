/*
 * Serializable UnityEvent that invokes its listeners with two Character arguments, in order.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.View;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class ChangeOwnPlayerEvent : UnityEvent<Character, Character>
    {
    	public ChangeOwnPlayerEvent() : base() {}
    }
}
