/*
 * A response with a required int entityId (field 1) and a required 64-bit compId (field 2), both
 * written as varints.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeCampId")]
    public partial class ResChangeCampId : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// Because compId is a long, values beyond the int range fit. With TwosComplement, 300
        /// takes two bytes and -1 takes ten.
        /// </summary>
        private long _compId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011118)]
            eMsgID = 1011118
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// The value is written even when 0 because IsRequired is set, so a receiver cannot tell an
        /// unset value from an explicit 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"compId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long compId
        {
            get { return _compId; }
            set { _compId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
