using System;
using MessagePack;

namespace Realize.Net.Photon
{
    /// <summary>
    /// One guild chat message as it travels in the room's events (MessagePack).
    /// </summary>
    [MessagePackObject]
    public class PhotonGuildChatData
    {
        [Key(0)] public string chatId;
        [Key(1)] public string publicId;
        [Key(2)] public int chatType;
        [Key(3)] public string text;
        [Key(4)] public int stampId;
        [Key(5)] public DateTime datetime;
    }
}
