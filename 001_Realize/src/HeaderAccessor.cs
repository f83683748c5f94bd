/*
 * A singleton MonoBehaviour whose only member is a public game object reference. The class adds no
 * behaviour, so whatever uses obj must assign it and read it from outside.
 */
using UnityEngine;
using Assets.Game.Card.Overall;
using Realize;
using Realize.Commands;
using Realize.Commands.API;
using Realize.Constants;
using Realize.Models;
using Realize.Net.Master;
using Realize.Sound;
using Realize.UI;
using Realize.UI.Common;
using Realize.UI.DetailWindow;
using Realize.UI.Stories;
using Realize.UI.Login;
using Realize.UI.Charaselect;
using Realize.UI.PvP;
using Realize.Utils;
using Geo;
using Realize.UI.Billing;
using Realize.UI.Player;
using Realize.UI.Currency;
using Realize.UI.Member;
using Realize.UI.Card;
using Realize.Utils.CommandDispatcher;
using Realize.Models.Bill.Events;
using Realize.Models.Emblem;
using Realize.Models.Events.PvP;
using Realize.Models.Events;
using Realize.Shutter;
using Assets.UI.Button;
using Assets.UI.Gui.Dialog;
using Assets.Game.Loading;
using Assets.Game.Gacha.Top;

public class HeaderAccessor : SingletonMonoBehaviour<HeaderAccessor> {
	/// <summary>
	/// Nothing here sets or null-checks it; it is expected to be assigned in the Inspector or by
	/// other code.
	/// </summary>
	public GameObject obj;
}
