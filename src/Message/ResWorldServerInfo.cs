/*
 * A response carrying a host string ip (field 1) and an int port (field 2), both required, for
 * protobuf-net to serialize.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResWorldServerInfo")]
    public partial class ResWorldServerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Written as a length-prefixed UTF-8 string; nothing here checks the format of the text.
        /// </summary>
        private string _ip;
        /// <summary>
        /// Because port is an int, nothing here limits it to a valid port range. A port of 8080
        /// takes two varint bytes after its tag.
        /// </summary>
        private int _port;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011131)]
            eMsgID = 1011131
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ip", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string ip
        {
            get { return _ip; }
            set { _ip = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"port", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int port
        {
            get { return _port; }
            set { _port = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
