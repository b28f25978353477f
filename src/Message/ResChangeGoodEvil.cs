/*
 * A response with two required ints, entityId as field 1 and goodEvil as field 2, serialized by
 * protobuf-net as varints.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeGoodEvil")]
    public partial class ResChangeGoodEvil : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// TwosComplement leaves negative values uncompressed: -1 costs ten bytes, whereas ZigZag
        /// would cost one. Changing the DataFormat changes the wire bytes and breaks peers using
        /// the current format.
        /// </summary>
        private int _goodEvil;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011111)]
            eMsgID = 1011111
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// IsRequired writes the value even at 0, so a 0 is present on the wire in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"goodEvil", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goodEvil
        {
            get { return _goodEvil; }
            set { _goodEvil = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
