/*
 * Serializes and deserializes protobuf-net messages through two static MemoryStreams. Each call
 * resets and reuses its stream, so a call must finish before the next call on the same stream
 * starts.
 */
using System.IO;
using ProtoBuf;

public class MessageTools {
    //消息序列化
    private static MemoryStream mm = new MemoryStream();

    private static MemoryStream mr = new MemoryStream();

    public MessageTools() {

    }

    /// <summary>
    /// 序列化消息
    /// </summary>
    public static byte[] Serialize<K>(K msg) where K : IExtensible {
        byte[] bytes = null;
        mm.Position = 0;
        mm.SetLength(0);

        Serializer.Serialize(mm, msg);
        bytes = mm.ToArray();
        return bytes;
    }

    /// <summary>
    /// 反序列化消息
    /// </summary>
    public static K deserialize<K>(object bytes, int len) where K : IExtensible {
        mr.SetLength(0);
        mr.Position = 0;
        // Only the first len bytes of the array are deserialized.
        mr.Write((byte[])bytes, 0, len);
        mr.Position = 0;
        K msg = Serializer.Deserialize<K>(mr);
        return msg;
    }

}
