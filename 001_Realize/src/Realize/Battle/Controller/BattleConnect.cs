/*
 * Connects to a Photon master server with a ticket, joins a named room, and routes incoming Photon
 * events to member events. Each MemberEvent checks the event code against its own and looks up the
 * sending member through a getter. That getter must be set with SetMemberGetter before the event
 * raises anything. The chat event feeds onChatRecieve with the content cast by as, so non-string
 * content arrives as null. Events are received only while the component is enabled.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.Events;
using Realize.Battle.Model;
using Realize.Net.Model;

namespace Realize.Battle.Controller
{
	/// <summary>
	/// Connects to the arena's Photon room and turns its chat and MVP events into member events.
	/// </summary>
	public class BattleConnect : MonoBehaviour
	{
		public const byte MvpEventCode = 50;

		[Serializable]
		public class ChatEvent : UnityEvent<TArenaTeamMember, string> { }

		/// <summary>Raised with the sending member for one Photon event code.</summary>
		public class MemberEvent : UnityEvent<TArenaTeamMember, object>
		{
			public readonly byte eventCode;
			Func<int, TArenaTeamMember> memberGetter;

			public MemberEvent(byte code) { eventCode = code; }

			public void SetMemberGetter(Func<int, TArenaTeamMember> getter) { memberGetter = getter; }

			internal void Receive(byte code, object content, int senderId)
			{
				// Events with another code, or arriving before a getter is set, are dropped; the
				// getter decides which member a senderId maps to.
				if (code == eventCode && memberGetter != null) Invoke(memberGetter(senderId), content);
			}
		}

		public readonly MemberEvent battleChatEvent = new MemberEvent((byte)BattleCode.Chat);
		public readonly MemberEvent battleMvpEvent = new MemberEvent(MvpEventCode);
		[NonSerialized] public ChatEvent onChatRecieve = new ChatEvent();
		public bool joined { get; private set; }

		void Awake() { battleChatEvent.AddListener((m, c) => onChatRecieve.Invoke(m, c as string)); }

		void OnEnable() { PhotonNetwork.OnEventCall += OnEvent; }

		void OnDisable() { PhotonNetwork.OnEventCall -= OnEvent; }

		void OnEvent(byte code, object content, int senderId)
		{
			battleChatEvent.Receive(code, content, senderId);
			battleMvpEvent.Receive(code, content, senderId);
		}

		/// <summary>Connects to endPoint:port and joins (or creates) the room; the ticket authenticates.</summary>
		public IEnumerator Connect(string endPoint, int port, string roomName, string pluginName, string ticket, int battleId)
		{
			var auth = new AuthenticationValues();
			auth.AddAuthParameter("ticket", ticket);
			PhotonNetwork.AuthValues = auth;
			PhotonNetwork.ConnectToMaster(endPoint, port, pluginName, battleId.ToString());
			// Waits for either readiness or a full disconnect, so a failed connection ends the
			// coroutine at the next line.
			yield return new WaitUntil(() => PhotonNetwork.connectedAndReady || PhotonNetwork.connectionStateDetailed == ClientState.Disconnected);
			if (!PhotonNetwork.connectedAndReady) yield break;
			PhotonNetwork.JoinOrCreateRoom(roomName, new RoomOptions(), null);
			yield return new WaitUntil(() => PhotonNetwork.inRoom || PhotonNetwork.connectionStateDetailed == ClientState.Disconnected);
			// joined stays false when the join ends in a disconnect; callers check it after the
			// coroutine finishes.
			joined = PhotonNetwork.inRoom;
		}

	}
}
