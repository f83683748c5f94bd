/*
 * Caches guild chat messages, GvG and GvE data, and the public ids of logged-in members, all
 * received through the serialized GuildRoomConnect component. It relays each room event to one
 * callback per event, which other code registers through write-only properties. Start subscribes a
 * lambda to each room event; the lambda updates the matching cached list if needed and then
 * invokes the registered callback if one is set. Setup reads the current guild from GuildTop and
 * the user's public id from ApiUser, and connects only when a guild exists. SetGateResponse should
 * run before ConnectRoom because the stored gate response is passed to room.Connect. The getters
 * hand out the live cached lists, which later room events keep changing.
 */
using Assets.API.User;
using Realize.Net.Api;
using Realize.Net.Model;
using Realize.Net.Photon;
using System.Collections.Generic;

namespace Assets.Game.Guild
{
    public class GuildConnect : SingletonMonoBehaviour<GuildConnect>
    {
        // Roomと紐づけたギルド情報
        string tPublicId = string.Empty;
        /// <summary>
        /// Chat messages, kept in arrival order. A chat-log event replaces the whole list, sorted
        /// oldest first, and delete events remove entries; GetLastChatData treats the last element
        /// as the latest message.
        /// </summary>
        List<PhotonGuildChatData> photonChatDataList = new List<PhotonGuildChatData>();
        /// <summary>
        /// Replaced wholesale on each GvG push, so it holds only the most recent batch.
        /// </summary>
        List<PhotonGuildGvGData> photonGvGDataList = new List<PhotonGuildGvGData>();
        /// <summary>
        /// Replaced wholesale on each GvE push, in the same way as the GvG list.
        /// </summary>
        List<PhotonGuildGvGData> photonGvEDataList = new List<PhotonGuildGvGData>();
        /// <summary>
        /// Reassigned to the list room returns on disconnect or property-change events rather than
        /// edited in place, so a reference fetched earlier can go stale.
        /// </summary>
        List<string> photonLoginPublicIdList = new List<string>();

        // コンポーネント
        [UnityEngine.SerializeField]
        GuildRoomConnect room;

        int tGuildId;
        /// <summary>
        /// Gate response passed to room.Connect; it stays null until SetGateResponse is called.
        /// </summary>
        ChatGateResponse chat;

        // コールバック
        System.Action onUpdateGuildInfoEvent;
        /// <summary>
        /// Each callback field holds a single delegate, because the setter properties below assign
        /// rather than combine, so registering again replaces the previous listener.
        /// </summary>
        System.Action<PhotonGuildChatData> onReceiveGuildChatEvent;
        System.Action<PhotonGuildChatData> onReceiveGuildChatDeleteEvent;
        System.Action<PhotonGuildChatData> onReceiveGuildChatReportEvent;
        System.Action onReceiveGuildChatLogEvent;
        System.Action onReceiveGvGEvent;
        System.Action onReceiveGvEEvent;
        System.Action onReceiveNgWordEvent;
        System.Action onUpdateLoginMemberEvent;
        System.Action onPhotonFailedToConnectEvent;
        System.Action onPhotonConnectionFailEvent;

        /// <summary>
        /// Cast to int for room.ChatSend, so declaration order gives the sent value: NONE 0, STAMP
        /// 1, TEXT 2, INFO 3.
        /// </summary>
        public enum ChatType {
            NONE,
            STAMP,
            TEXT,
            INFO,
        }

        public GuildConnect() : base() {
            chat = null;
            room = null;
        }

        void Start()
        {
            room.onGuildUpdate += () =>
            {
                if (onUpdateGuildInfoEvent != null) { onUpdateGuildInfoEvent(); }
            };

            room.onGuildChatReceive += (data) =>
            {
                photonChatDataList.Add(data);
                if (onReceiveGuildChatEvent != null) { onReceiveGuildChatEvent(data); }
            };

            room.onGuildChatDeleteReceive += (data) =>
            {
                // Removes every entry whose chatId matches, duplicates included. The callback
                // still fires when nothing matched.
                photonChatDataList.RemoveAll(x => x.chatId == data.chatId);
                if (onReceiveGuildChatDeleteEvent != null) { onReceiveGuildChatDeleteEvent(data); }
            };
            
            room.onGuildChatReportReceive += (data) =>
            {
                if (onReceiveGuildChatReportEvent != null) { onReceiveGuildChatReportEvent(data); }
            };

            room.onGuildGvGReceive += (datas) =>
            {
                photonGvGDataList.Clear();
                photonGvGDataList.AddRange(datas);
                if (onReceiveGvGEvent != null) { onReceiveGvGEvent(); }          
            };

            room.onGuildGvEReceive += (datas) =>
            {
                photonGvEDataList.Clear();
                photonGvEDataList.AddRange(datas);
                if (onReceiveGvEEvent != null) { onReceiveGvEEvent(); }
            };

            room.onGuildChatLogReceive += (datas) =>
            {
                photonChatDataList.Clear();
                // Sorts the incoming list in place by datetime ascending before copying, so the
                // caller's list is reordered too.
                datas.Sort((a,b) => { return a.datetime.CompareTo(b.datetime); });
                foreach (var data in datas) {
                    photonChatDataList.Add(data);
                }
                if (onReceiveGuildChatLogEvent != null) { onReceiveGuildChatLogEvent(); }
            };

            // NGワードリスト更新
            room.onGuildNgWordReceive += () =>
            {
                if (onReceiveNgWordEvent != null) { onReceiveNgWordEvent(); }           
            };

            // The connect handler does nothing, so the login list is refreshed only by the
            // disconnect and property-change events below.
            room.onPhotonPlayerConnectedEvent += (player) =>
            {
            };

            room.onPhotonPlayerDisconnectedEvent += (player) =>
            {
                photonLoginPublicIdList = room.GetLoginUserPublicIds();              
                if (onUpdateLoginMemberEvent != null) { onUpdateLoginMemberEvent(); }
            };

            room.onPhotonPlayerPropertiesChangeEvent += () =>
            {
                photonLoginPublicIdList = room.GetLoginUserPublicIds();
                if (onUpdateLoginMemberEvent != null) { onUpdateLoginMemberEvent(); }
            };
            
            room.onPhotonFailedToConnect += () =>
            {
                if (onPhotonFailedToConnectEvent != null) { onPhotonFailedToConnectEvent(); }
            };
            //接続に失敗したとき
            room.onPhotonConnectionFail += () =>
            {
                if (onPhotonConnectionFailEvent != null) { onPhotonConnectionFailEvent(); }    
            };
        }

        void OnDestroy()
        {
        }

        /// <summary>
        /// マスタがどうか.
        /// </summary>
        public bool IsRoomMaster { get { return room.isRoomMaster; } }

        public void Setup() {
            var tGuild = SingletonMonoBehaviour<GuildTop>.Instance.GetTGuild();
            // Reset first so that, with no guild, no stale id remains; in that case no connection
            // is made.
            tGuildId = 0;
            tPublicId = SingletonMonoBehaviour<ApiUser>.Instance.GetPublicId();

            if (tGuild!=null) {
                // A null guild Id becomes 0 and still leads to a connection attempt.
                tGuildId = tGuild.Id ?? 0;
                ConnectRoom(tGuildId, tPublicId);
            }
        }

        public void SetGateResponse(ChatGateResponse response)
        {
            chat = response;
        }

        public void ConnectRoom(int tGuildId, string tPublicId) {
            // Clears the caches before connecting so data from a previous room does not show until
            // the new room pushes its own.
            photonChatDataList.Clear();
            photonGvEDataList.Clear();
            photonGvGDataList.Clear();
            room.Connect(chat, tGuildId, tPublicId);
        }

        public List<PhotonGuildChatData> GetChatList() {
            return photonChatDataList;
        }


        public List<string> GetLoginMemberPublicIdList()
        {
            return photonLoginPublicIdList;
        }


        public PhotonGuildChatData GetLastChatData() {
            // Returns null for an empty list instead of indexing at -1.
            if (photonChatDataList.Count == 0) { return null; }
            return photonChatDataList[photonChatDataList.Count - 1];
        }

        public List<PhotonGuildGvGData> GetGvGList()
        {
            return photonGvGDataList;
        }

        public List<PhotonGuildGvGData> GetGvEList()
        {
            return photonGvEDataList;
        }

        public void LeaveRoom() {
            room.LeaveRoom();
        }

        public System.Action onUpdateGuildInfoCallBack
        {
            set { onUpdateGuildInfoEvent = value; }
        }

        public System.Action<PhotonGuildChatData> onGuildChatReceiveCallback {
            set { onReceiveGuildChatEvent = value; }
        }

        public System.Action<PhotonGuildChatData> onGuildChatDeleteReceiveCallback {
            set { onReceiveGuildChatDeleteEvent = value; }
        }

        public System.Action<PhotonGuildChatData> onGuildChatReportReceiveCallback {
            set { onReceiveGuildChatReportEvent = value; }
        }

        public System.Action onGuildChatLogReceiveCallback
        {
            set { onReceiveGuildChatLogEvent = value; }
        }

        public System.Action onGuildGvGReceiveCallback
        {
            set { onReceiveGvGEvent = value; }
        }

        public System.Action onGuildGvEReceiveCallback
        {
            set { onReceiveGvEEvent = value; }
        }

        public System.Action onNgWordReceiveCallback
        {
            set { onReceiveNgWordEvent = value; }
        }

        public System.Action onUpdateLoginMemberCallback
        {
            set { onUpdateLoginMemberEvent = value; }
        }

        public System.Action onPhotonFailedToConnectCallback
        {
            set { onPhotonFailedToConnectEvent = value; }
        }

        public System.Action onPhotonConnectionFailCallback
        {
            set { onPhotonConnectionFailEvent = value; }
        }

      

        public void GuildUpdate()
        {
            room.GuildUpdate();
        }

        /// <summary>
        /// stampId defaults to 0, for sends that carry text only.
        /// </summary>
        public void  ChatSend(ChatType chatType, string sendText, int stampId = 0)
        {
            room.ChatSend((int)chatType, sendText, stampId);
        }

        public void ChatDelete(string chatId)
        {
            room.ChatDelete(chatId);
        }

        public void ChatReport(string chatId)
        {
            room.ChatReport(chatId);
        }
    }
}
