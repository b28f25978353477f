/*
 * A response with two required ints, entityId as field 1 and speed as field 2, encoded as varints
 * by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeSpeed")]
    public partial class ResChangeSpeed : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// A speed of 300 is written as the tag byte 0x10 followed by the varint bytes 0xAC 0x02,
        /// three bytes in all.
        /// </summary>
        private int _speed;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011109)]
            eMsgID = 1011109
        }

        /// <summary>
        /// IsRequired writes entityId even when it is 0; since speed is written the same way, the
        /// serialized message is never empty.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
