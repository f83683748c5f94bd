using MessagePack;

namespace Realize.Net.Photon
{
    /// <summary>
    /// One guild battle (GvG) or area master battle (GvE) that a member has opened: who opened it and its room.
    /// </summary>
    [MessagePackObject]
    public class PhotonGuildGvGData
    {
        [Key(0)] public string publicId;
        [Key(1)] public string roomName;
    }
}
