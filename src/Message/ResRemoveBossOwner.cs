/*
 * A response carrying one required int, ownerEntityId, as field 1. It has the same layout as
 * ResAddBossOwner and differs only in class name and MsgID value.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResRemoveBossOwner")]
    public partial class ResRemoveBossOwner : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Starts at 0 and, because of IsRequired, is sent even then, so both classes produce
        /// identical body bytes for the same owner.
        /// </summary>
        private int _ownerEntityId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011116)]
            eMsgID = 1011116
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
