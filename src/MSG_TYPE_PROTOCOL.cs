/// <summary>
/// RMessage.Type values. 1 (binary payload for BinaryStreamReader) is the handlers' BINARY_MSG and
/// travels in the server frame; see AsyncSocket.
/// </summary>
public enum MSG_TYPE_PROTOCOL : byte {
    // Connect and disconnect events (Content is the socket key), and protobuf payloads.
    MSG_1_BYTE = 0,
    // In-process objects queued with AddMsg.
    MSG_XML_BINARY = 2,
}
