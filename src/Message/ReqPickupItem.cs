/*
 * A request carrying one 64-bit instance id as required field 1, along with a MsgID constant and
 * an unknown-field store for protobuf-net.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqPickupItem")]
    public partial class ReqPickupItem : global::ProtoBuf.IExtensible
    {
        private long _instanceId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101203)]
            eMsgID = 101203
        }

        /// <summary>
        /// A long with TwosComplement is a varint: 5 takes one byte, while any negative value takes
        /// ten. IsRequired writes the value even when it is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"instanceId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long instanceId
        {
            get { return _instanceId; }
            set { _instanceId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
