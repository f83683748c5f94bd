/*
 * Serializable UnityEvent that invokes listeners with a Character and a byte value.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;

namespace Realize.Battle.Controller
{

	[Serializable]
    public class SwitchWeaponEvent : UnityEvent<Character, byte>
    {
    	public SwitchWeaponEvent() : base() {}
    }
}
