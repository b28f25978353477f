/*
 * A request carrying one required int, gateEntityId, as field 1, along with a MsgID constant and a
 * store for unrecognized fields.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqUseTransfroGate")]
    public partial class ReqUseTransfroGate : global::ProtoBuf.IExtensible
    {
        private int _gateEntityId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101204)]
            eMsgID = 101204
        }

        /// <summary>
        /// With IsRequired the id is written even when 0, taking two bytes (the tag plus a zero
        /// varint). A negative id takes eleven bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"gateEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int gateEntityId
        {
            get { return _gateEntityId; }
            set { _gateEntityId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
