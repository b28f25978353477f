/*
 * A response with two required ints, entityId as field 1 and interactionFlag as field 2, encoded
 * as varints by protobuf-net.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResUpdateNpc")]
    public partial class ResUpdateNpc : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// Carried as an int; nothing here restricts it to 0 or 1 or interprets its bits, so any
        /// value passes through unchanged.
        /// </summary>
        private int _interactionFlag;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1341111)]
            eMsgID = 1341111
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// With TwosComplement, a flag of 0 or 1 takes one byte after its tag, while a negative
        /// value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"interactionFlag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int interactionFlag
        {
            get { return _interactionFlag; }
            set { _interactionFlag = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
