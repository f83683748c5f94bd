using MessagePack;

namespace Realize.Net.Protocol {
    /// <summary>Packs and unpacks the MessagePack payloads of the battle's Photon events.</summary>
    public static class Register {
        public static byte[] Pack<T>(T value) {
            return MessagePackSerializer.Serialize(value);
        }

        public static T Unpack<T>(byte[] bytes) {
            return MessagePackSerializer.Deserialize<T>(bytes);
        }
    }

    /// <summary>A player's loading progress (0..1), sent to every client while the arena loads.</summary>
    [MessagePackObject]
    public class SendProgress {
        [Key(0)] public int id;
        [Key(1)] public float progress;
    }
}
