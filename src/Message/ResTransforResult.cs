/*
 * A response pairing a required entity id (field 1) with a required bool outcome, transforResult
 * (field 2).
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResTransforResult")]
    public partial class ResTransforResult : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// Defaults to false; IsRequired still writes false as a zero varint, so the receiver sees
        /// an explicit result rather than a missing field.
        /// </summary>
        private bool _transforResult;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011113)]
            eMsgID = 1011113
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// Encoded as one byte, 0 or 1, after the tag byte 0x10, which makes the whole message four
        /// bytes when the id fits in one byte.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"transforResult", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool transforResult
        {
            get { return _transforResult; }
            set { _transforResult = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
