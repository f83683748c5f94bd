/*
 * Keeps one client in a guild's Photon room and turns room traffic into callbacks. Connect stores
 * the gate, guild id and public id, then leaves the current room, joins at once, or connects
 * first. OnLeftRoom, OnConnectedToMaster and OnJoinedLobby all lead to JoinRoom, and OnJoinedRoom
 * publishes the ids as player properties. The senders raise events packed by Register.Pack;
 * OnEvent, subscribed only while the component is enabled, unpacks them, updates the shared log
 * and fires the matching callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Protocol;

namespace Realize.Net.Photon
{
    /// <summary>
    /// The guild's chat room: joins the Photon room the chat gate names, sends chat events (ChatEvCode) to the
    /// room and passes every received event on to one callback each. The room master answers a joining player
    /// with the chat log it holds.
    /// </summary>
    public class GuildRoomConnect : global::Photon.PunBehaviour
    {
        /// <summary>
        /// Each callback is checked for null before it fires, so any callback left unset just drops
        /// its event.
        /// </summary>
        public Action onGuildUpdate;
        public Action<PhotonGuildChatData> onGuildChatReceive;
        public Action<PhotonGuildChatData> onGuildChatDeleteReceive;
        public Action<PhotonGuildChatData> onGuildChatReportReceive;
        public Action<List<PhotonGuildChatData>> onGuildChatLogReceive;
        public Action<List<PhotonGuildGvGData>> onGuildGvGReceive;
        public Action<List<PhotonGuildGvGData>> onGuildGvEReceive;
        public Action onGuildNgWordReceive;
        public Action<PhotonPlayer> onPhotonPlayerConnectedEvent;
        public Action<PhotonPlayer> onPhotonPlayerDisconnectedEvent;
        public Action onPhotonPlayerPropertiesChangeEvent;
        public Action onPhotonFailedToConnect;
        public Action onPhotonConnectionFail;

        /// <summary>
        /// Set by Connect and read by JoinRoom, OnJoinedRoom and the senders once the network
        /// callbacks arrive.
        /// </summary>
        ChatGateResponse gate;
        int tGuildId;
        string publicId;
        /// <summary>
        /// Local copy of the chat: ChatSend appends, ChatDelete removes by chatId, ChatLog replaces
        /// it, and Connect empties it. The room master sends this copy to newcomers.
        /// </summary>
        readonly List<PhotonGuildChatData> log = new List<PhotonGuildChatData>();

        public bool isRoomMaster { get { return PhotonNetwork.isMasterClient; } }

        /// <summary>
        /// Paired with OnDisable so that only one handler is registered; while the component is
        /// disabled, events are missed and log falls behind.
        /// </summary>
        void OnEnable() { PhotonNetwork.OnEventCall += OnEvent; }

        void OnDisable() { PhotonNetwork.OnEventCall -= OnEvent; }

        /// <summary>Connects to the gate's endpoint (already connected: joins at once) and then joins the guild's room.</summary>
        public void Connect(ChatGateResponse gate, int tGuildId, string publicId)
        {
            this.gate = gate;
            this.tGuildId = tGuildId;
            this.publicId = publicId;
            // Emptying the log keeps a previous room's messages from going to newcomers of the
            // next room.
            log.Clear();
            PhotonNetwork.AuthValues = new AuthenticationValues { UserId = publicId };
            // In a room, it leaves, and OnLeftRoom rejoins only if publicId is not null. If
            // connected but not in a room, it joins at once. With no gate or no endpoint, it
            // connects using the project settings. Otherwise it connects to the gate's endpoint,
            // sending a missing port as 0.
            if (PhotonNetwork.inRoom) PhotonNetwork.LeaveRoom();
            else if (PhotonNetwork.connected) JoinRoom();
            else if (gate == null || string.IsNullOrEmpty(gate.Endpoint)) PhotonNetwork.ConnectUsingSettings(UnityEngine.Application.version);
            else PhotonNetwork.ConnectToMaster(gate.Endpoint, gate.Port ?? 0, gate.PluginName, UnityEngine.Application.version);
        }

        void JoinRoom()
        {
            // The gate's RoomName wins; with no gate or an empty name, the room is named from the
            // guild id, so tGuildId 42 gives "guild_42".
            string name = gate != null && !string.IsNullOrEmpty(gate.RoomName) ? gate.RoomName : "guild_" + tGuildId;
            // These options apply only when JoinOrCreateRoom creates the room, that is, for the
            // first member to arrive.
            var options = new RoomOptions { CustomRoomProperties = new Hashtable { { (byte)JoinRoomPropertyKey.GUILD_ID, tGuildId } } };
            PhotonNetwork.JoinOrCreateRoom(name, options, TypedLobby.Default);
        }

        public override void OnConnectedToMaster() { JoinRoom(); }

        /// <summary>The player's properties carry the guild and public id (GetLoginUserPublicIds reads them).</summary>
        public override void OnJoinedRoom()
        {
            PhotonNetwork.SetPlayerCustomProperties(new Hashtable { { (byte)JoinRoomPropertyKey.GUILD_ID, tGuildId }, { (byte)JoinRoomPropertyKey.PUBLIC_ID, publicId } });
        }

        public override void OnJoinedLobby() { JoinRoom(); }

        /// <summary>Leaving for a reconnect (Connect while in a room) joins the new room.</summary>
        public override void OnLeftRoom()
        {
            // publicId is null after LeaveRoom, so an explicit leave does not rejoin; a leave
            // while disconnected does not rejoin either.
            if (PhotonNetwork.connected && publicId != null) JoinRoom();
        }

        public void LeaveRoom()
        {
            // Cleared before leaving because OnLeftRoom reads it to decide whether to rejoin.
            publicId = null;
            PhotonNetwork.LeaveRoom();
        }

        public void ChatSend(int chatType, string text, int stampId)
        {
            // chatId is a fresh Guid in "N" form: 32 hex digits with no hyphens.
            var data = new PhotonGuildChatData
            {
                chatId = Guid.NewGuid().ToString("N"), publicId = publicId, chatType = chatType, text = text, stampId = stampId,
                datetime = ApiClient.ServerTime,
            };
            // ReceiverGroup.All includes the sender, so the message reaches log and
            // onGuildChatReceive through the sender's own OnEvent, not here.
            Raise(ChatEvCode.ChatSend, Register.Pack(data), new RaiseEventOptions { Receivers = ReceiverGroup.All });
        }

        public void ChatDelete(string chatId)
        {
            // Every client, the sender included, drops the matching entries from log in OnEvent.
            Raise(ChatEvCode.ChatDelete, Register.Pack(new PhotonGuildChatData { chatId = chatId, publicId = publicId }), new RaiseEventOptions { Receivers = ReceiverGroup.All });
        }

        /// <summary>The report goes to the room master only.</summary>
        public void ChatReport(string chatId)
        {
            Raise(ChatEvCode.ChatReport, Register.Pack(new PhotonGuildChatData { chatId = chatId, publicId = publicId }), new RaiseEventOptions { Receivers = ReceiverGroup.MasterClient });
        }

        public void GuildUpdate()
        {
            Raise(ChatEvCode.GuildUpdate, null, new RaiseEventOptions { Receivers = ReceiverGroup.All });
        }

        /// <summary>The PUBLIC_ID of every player in the room.</summary>
        public List<string> GetLoginUserPublicIds()
        {
            // The as cast yields null for a missing or non-string PUBLIC_ID, and Where drops it,
            // so the list may be shorter than playerList.
            return PhotonNetwork.playerList.Select(p => p.CustomProperties[(byte)JoinRoomPropertyKey.PUBLIC_ID] as string)
                .Where(id => id != null).ToList();
        }

        static void Raise(ChatEvCode code, object content, RaiseEventOptions options)
        {
            // The true argument sends every event reliably.
            PhotonNetwork.RaiseEvent((byte)code, content, true, options);
        }

        public override void OnPhotonPlayerConnected(PhotonPlayer newPlayer)
        {
            // Only the room master answers, and only when its log is not empty. TargetActors sends
            // ChatLog to the newcomer alone, whose OnEvent then replaces its own log.
            if (isRoomMaster && log.Count > 0)
            {
                Raise(ChatEvCode.ChatLog, Register.Pack(log), new RaiseEventOptions { TargetActors = new[] { newPlayer.ID } });
            }
            if (onPhotonPlayerConnectedEvent != null) onPhotonPlayerConnectedEvent(newPlayer);
        }

        public override void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer)
        {
            if (onPhotonPlayerDisconnectedEvent != null) onPhotonPlayerDisconnectedEvent(otherPlayer);
        }

        public override void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps)
        {
            if (onPhotonPlayerPropertiesChangeEvent != null) onPhotonPlayerPropertiesChangeEvent();
        }

        public override void OnFailedToConnectToPhoton(DisconnectCause cause)
        {
            if (onPhotonFailedToConnect != null) onPhotonFailedToConnect();
        }

        public override void OnConnectionFail(DisconnectCause cause)
        {
            if (onPhotonConnectionFail != null) onPhotonConnectionFail();
        }

        void OnEvent(byte eventCode, object content, int senderId)
        {
            // Null when content is not a byte array, as with GuildUpdate's null payload.
            var bytes = content as byte[];
            // Event codes outside these cases are ignored.
            switch ((ChatEvCode)eventCode)
            {
                case ChatEvCode.GuildUpdate:
                    if (onGuildUpdate != null) onGuildUpdate();
                    break;
                case ChatEvCode.ChatSend:
                    var chat = Register.Unpack<PhotonGuildChatData>(bytes);
                    log.Add(chat);
                    if (onGuildChatReceive != null) onGuildChatReceive(chat);
                    break;
                case ChatEvCode.ChatDelete:
                    var deleted = Register.Unpack<PhotonGuildChatData>(bytes);
                    // An unknown chatId removes nothing, but the callback still fires.
                    log.RemoveAll(x => x.chatId == deleted.chatId);
                    if (onGuildChatDeleteReceive != null) onGuildChatDeleteReceive(deleted);
                    break;
                case ChatEvCode.ChatReport:
                    if (onGuildChatReportReceive != null) onGuildChatReportReceive(Register.Unpack<PhotonGuildChatData>(bytes));
                    break;
                case ChatEvCode.GvGEvent:
                    // This class raises no GvG or GvE events; it only forwards the ones it
                    // receives.
                    if (onGuildGvGReceive != null) onGuildGvGReceive(Register.Unpack<List<PhotonGuildGvGData>>(bytes));
                    break;
                case ChatEvCode.GvEEvent:
                    if (onGuildGvEReceive != null) onGuildGvEReceive(Register.Unpack<List<PhotonGuildGvGData>>(bytes));
                    break;
                case ChatEvCode.ChatLog:
                    var datas = Register.Unpack<List<PhotonGuildChatData>>(bytes);
                    log.Clear();
                    log.AddRange(datas);
                    if (onGuildChatLogReceive != null) onGuildChatLogReceive(datas);
                    break;
                case ChatEvCode.NgWordEvent:
                    if (onGuildNgWordReceive != null) onGuildNgWordReceive();
                    break;
            }
        }
    }
}
