/*
 * Mutable envelope that the message handlers queue, holding an id, a return code, a payload, the
 * payload type and a length.
 */
namespace Assets.Scripts.Net {
    public class RMessage {
        public RMessage() {
        }

        public int MsgId { get; set; }

        public int RetCode { get; set; }

        public object Content { get; set; }

        public byte Type { get; set; }

        public int Len { get; set; }
    }
}
