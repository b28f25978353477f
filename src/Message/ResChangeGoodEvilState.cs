/*
 * A response carrying two required ints, entityId as field 1 and goodEvilState as field 2, along
 * with a MsgID constant and a store for unknown fields.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeGoodEvilState")]
    public partial class ResChangeGoodEvilState : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// Any int passes through unchanged; nothing here limits the range, so unexpected values
        /// reach readers as they are.
        /// </summary>
        private int _goodEvilState;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011110)]
            eMsgID = 1011110
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// Encoded as a plain varint with IsRequired, so 0 costs two bytes with its tag, and so
        /// does any value up to 127.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"goodEvilState", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int goodEvilState
        {
            get { return _goodEvilState; }
            set { _goodEvilState = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
