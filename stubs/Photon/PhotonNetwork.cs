// Stand-in for Photon PUN classic (PhotonNetwork, PhotonPlayer, Room, Photon.PunBehaviour): an in-process room with the local client as its only player; raised events and callbacks arrive on the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using ExitGames.Client.Photon;
using UnityEngine;

public enum ClientState
{
    Uninitialized, PeerCreated, Queued, Authenticated, JoinedLobby, DisconnectingFromMasterserver, ConnectingToGameserver,
    ConnectedToGameserver, Joining, Joined, Leaving, DisconnectingFromGameserver, ConnectingToMasterserver, QueuedComingFromGameserver,
    Disconnecting, Disconnected, ConnectedToMaster, ConnectingToNameServer, ConnectedToNameServer, DisconnectingFromNameServer, Authenticating
}
public enum ConnectionState { Disconnected, Connecting, Connected, Disconnecting, InitializingApplication }
public enum ReceiverGroup : byte { Others = 0, All = 1, MasterClient = 2 }
public enum DisconnectCause { DisconnectByServerUserLimit, ExceptionOnConnect, DisconnectByServerTimeout, DisconnectByServerLogic, Exception, InvalidAuthentication, MaxCcuReached, InvalidRegion, SecurityExceptionOnConnect, DisconnectByClientTimeout, InternalReceiveException, AuthenticationTicketExpired }

public partial class RaiseEventOptions
{
    public static readonly RaiseEventOptions Default = new RaiseEventOptions();
    public ReceiverGroup Receivers;
    public int[] TargetActors;
}
public partial class RoomOptions
{
    public Hashtable CustomRoomProperties;
}
public partial class TypedLobby { public static readonly TypedLobby Default = new TypedLobby(); }
public partial class AuthenticationValues
{
    public string UserId { get; set; }
    public void AddAuthParameter(string key, string value) { }
}

public partial class PhotonPlayer
{
    public PhotonPlayer(bool isLocal, int actorID, string name) { IsLocal = isLocal; ID = actorID; NickName = name; }
    public int ID { get; }
    public string NickName { get; set; }
    public string name { get => NickName; set => NickName = value; }
    public string UserId { get; set; }
    public bool IsLocal { get; }
    public bool isLocal => IsLocal;
    public bool IsMasterClient => PhotonNetwork.masterClient == this;
    public bool isMasterClient => IsMasterClient;
    public Hashtable CustomProperties { get; } = new Hashtable();
    public void SetCustomProperties(Hashtable props) => PhotonNetwork.SetPlayerCustomProperties(props);
    public override string ToString() => "#" + ID + " '" + NickName + "'";
}

public partial class Room
{
    internal readonly List<PhotonPlayer> players = new List<PhotonPlayer>();
    public string Name { get; internal set; }
    public string name => Name;
    public Hashtable CustomProperties { get; } = new Hashtable();
    public void SetCustomProperties(Hashtable props)
    {
        foreach (var k in props.Keys) CustomProperties[k] = props[k];
        PhotonNetwork.Post(b => b.OnPhotonCustomRoomPropertiesChanged(props));
    }
}

public static partial class PhotonNetwork
{
    public delegate void EventCallback(byte eventCode, object content, int senderId);
    /// <summary>Called for each event that reaches this client (a field, as in PUN classic).</summary>
    public static EventCallback OnEventCall;

    static readonly Queue<Action> inbox = new Queue<Action>();
    static PhotonNetwork() { EngineHost.FrameStarted += Service; EngineHost.Resetting += Reset; }

    public static ClientState connectionStateDetailed { get; private set; } = ClientState.PeerCreated;
    public static ConnectionState connectionState => connectionStateDetailed == ClientState.Disconnected || connectionStateDetailed == ClientState.PeerCreated ? ConnectionState.Disconnected : ConnectionState.Connected;
    public static bool connected => connectionState == ConnectionState.Connected;
    public static bool connectedAndReady => connected;
    public static bool inRoom => room != null;
    public static bool autoJoinLobby { get; set; } = true;
    public static bool isMessageQueueRunning { get; set; } = true;
    public static string gameVersion { get; set; }
    public static AuthenticationValues AuthValues { get; set; }
    public static PhotonPlayer player { get; private set; } = new PhotonPlayer(true, -1, "");
    public static Room room { get; private set; }
    public static PhotonPlayer masterClient => room?.players.FirstOrDefault();
    public static bool isMasterClient => inRoom && masterClient == player;
    public static PhotonPlayer[] playerList => room?.players.ToArray() ?? new PhotonPlayer[0];
    public static double time => Time.timeAsDouble;

    public static bool ConnectUsingSettings(string version)
    {
        gameVersion = version;
        if (connected) return false;
        connectionStateDetailed = ClientState.ConnectingToMasterserver;
        Post(b => b.OnConnectedToPhoton(), () =>
        {
            connectionStateDetailed = autoJoinLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster;
        }, b => { if (autoJoinLobby) b.OnJoinedLobby(); else b.OnConnectedToMaster(); });
        return true;
    }
    public static bool ConnectToMaster(string address, int port, string appId, string version) => ConnectUsingSettings(version);

    public static bool CreateRoom(string roomName) => CreateRoom(roomName, null, null);
    public static bool CreateRoom(string roomName, RoomOptions options, TypedLobby lobby) => Join(roomName, options, true);
    public static bool JoinRoom(string roomName) => Join(roomName, null, false);
    public static bool JoinOrCreateRoom(string roomName, RoomOptions options, TypedLobby lobby) => Join(roomName, options, true);

    /// <summary>This client is the room's only member: joining an unknown room fails, creating it succeeds.</summary>
    static bool Join(string roomName, RoomOptions options, bool create)
    {
        if (!connected || inRoom) return false;
        connectionStateDetailed = ClientState.Joining;
        if (!create)
        {
            Post(null, () => connectionStateDetailed = autoJoinLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster,
                b => { if (roomName == null) b.OnPhotonRandomJoinFailed(new object[] { (short)32760, "No match found" }); else b.OnPhotonJoinRoomFailed(new object[] { (short)32758, "Game does not exist" }); });
            return true;
        }
        var r = new Room { Name = roomName ?? Guid.NewGuid().ToString() };
        if (options?.CustomRoomProperties != null) foreach (var k in options.CustomRoomProperties.Keys) r.CustomProperties[k] = options.CustomRoomProperties[k];
        Post(b => b.OnCreatedRoom(), () =>
        {
            player = new PhotonPlayer(true, 1, player.NickName) { UserId = AuthValues?.UserId };
            r.players.Add(player);
            room = r;
            connectionStateDetailed = ClientState.Joined;
        }, b => b.OnJoinedRoom());
        return true;
    }

    public static bool LeaveRoom()
    {
        if (!inRoom) return false;
        connectionStateDetailed = ClientState.Leaving;
        Post(null, () => { room = null; connectionStateDetailed = autoJoinLobby ? ClientState.JoinedLobby : ClientState.ConnectedToMaster; }, b => b.OnLeftRoom());
        return true;
    }

    /// <summary>Sends an event to the room: with ReceiverGroup.All (or MasterClient, or this actor as target) it reaches this client next frame through OnEventCall.</summary>
    public static bool RaiseEvent(byte eventCode, object eventContent, bool sendReliable, RaiseEventOptions options)
    {
        if (!inRoom) return false;
        options ??= RaiseEventOptions.Default;
        bool toSelf = options.TargetActors != null ? options.TargetActors.Contains(player.ID)
            : options.Receivers == ReceiverGroup.All || (options.Receivers == ReceiverGroup.MasterClient && isMasterClient);
        int sender = player.ID;
        if (toSelf) inbox.Enqueue(() => OnEventCall?.Invoke(eventCode, eventContent, sender));
        return true;
    }

    public static void SetPlayerCustomProperties(Hashtable props)
    {
        if (props == null) return;
        foreach (var k in props.Keys) player.CustomProperties[k] = props[k];
        if (inRoom) Post(b => b.OnPhotonPlayerPropertiesChanged(new object[] { player, props }));
    }

    /// <summary>Queues a change for the next frame: first calls (before), then the state change, then calls (after), each on every live PunBehaviour.</summary>
    internal static void Post(Action<Photon.PunBehaviour> before, Action change = null, Action<Photon.PunBehaviour> after = null)
    {
        inbox.Enqueue(() =>
        {
            if (before != null) Each(before);
            change?.Invoke();
            if (after != null) Each(after);
        });
    }
    static void Each(Action<Photon.PunBehaviour> call)
    {
        foreach (var b in UnityEngine.Object.FindObjectsOfType<Photon.PunBehaviour>())
            try { call(b); } catch (Exception e) { Debug.LogException(e); }
    }

    static void Service()
    {
        if (!isMessageQueueRunning) return;
        for (int n = inbox.Count; n > 0 && inbox.Count > 0; n--)
            try { inbox.Dequeue()(); } catch (Exception e) { Debug.LogException(e); }
    }

    static void Reset()
    {
        inbox.Clear(); OnEventCall = null; room = null;
        connectionStateDetailed = ClientState.PeerCreated;
        player = new PhotonPlayer(true, -1, "");
    }
}

namespace Photon
{
    public partial class MonoBehaviour : UnityEngine.MonoBehaviour { }

    /// <summary>PUN's callbacks as virtual methods; the stand-in calls them on every active PunBehaviour.</summary>
    public partial class PunBehaviour : MonoBehaviour
    {
        public virtual void OnConnectedToPhoton() { }
        public virtual void OnConnectedToMaster() { }
        public virtual void OnJoinedLobby() { }
        public virtual void OnCreatedRoom() { }
        public virtual void OnJoinedRoom() { }
        public virtual void OnLeftRoom() { }
        public virtual void OnPhotonJoinRoomFailed(object[] codeAndMsg) { }
        public virtual void OnPhotonRandomJoinFailed(object[] codeAndMsg) { }
        public virtual void OnFailedToConnectToPhoton(DisconnectCause cause) { }
        public virtual void OnConnectionFail(DisconnectCause cause) { }
        public virtual void OnPhotonPlayerConnected(PhotonPlayer newPlayer) { }
        public virtual void OnPhotonPlayerDisconnected(PhotonPlayer otherPlayer) { }
        public virtual void OnPhotonPlayerPropertiesChanged(object[] playerAndUpdatedProps) { }
        public virtual void OnPhotonCustomRoomPropertiesChanged(Hashtable propertiesThatChanged) { }
        public virtual void OnCustomAuthenticationResponse(Dictionary<string, object> data) { }
    }
}

namespace ExitGames.Client.Photon
{
    public partial class Hashtable : Dictionary<object, object>
    {
        public new object this[object key] { get => TryGetValue(key, out var v) ? v : null; set => base[key] = value; }
    }
}
