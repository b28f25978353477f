/*
 * A response with a required entity id as field 1 and a required bool Sign as field 2, both
 * varint-encoded by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeAttackPunishment")]
    public partial class ResChangeAttackPunishment : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// The bool is written as a one-byte varint, 0 for false and 1 for true. Because of
        /// IsRequired, false is still sent instead of being dropped as a default.
        /// </summary>
        private bool _Sign;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011112)]
            eMsgID = 1011112
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// The member keeps the capitalized name Sign both in C# and on the contract, unlike
        /// entityId; peers match it by tag 2.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"Sign", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool Sign
        {
            get { return _Sign; }
            set { _Sign = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
