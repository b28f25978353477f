/*
 * A response carrying one required int, ownerEntityId, as field 1. The nested MsgID holds its
 * constant, and extensionObject keeps unknown fields across a read and a write.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResAddBossOwner")]
    public partial class ResAddBossOwner : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Defaults to 0 on a new instance; because of IsRequired, that 0 is still serialized
        /// rather than omitted.
        /// </summary>
        private int _ownerEntityId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011115)]
            eMsgID = 1011115
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"ownerEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ownerEntityId
        {
            get { return _ownerEntityId; }
            set { _ownerEntityId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
