/*
 * Serializable UnityEvent that invokes listeners with a Character, a float and a short.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class UpdateHealthEvent : UnityEvent<Character, float, short>
    {
    	public UpdateHealthEvent() : base() {}
    }
}
