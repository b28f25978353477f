/*
 * A request naming an entity, a target map id and an isUseCoin int as required fields, plus an
 * optional KVector3 target position. protobuf-net writes the fields in number order 1 to 4 and
 * skips field 3 when the position is absent.
 */
using System;
using ProtoBuf;
using System.ComponentModel;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqTransforWithProp")]
    public partial class ReqTransforWithProp : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private int _targetMapId;
        private KVector3 _targetPos;
        /// <summary>
        /// This is an int rather than a bool, so any value, not only 0 or 1, is carried as a
        /// varint.
        /// </summary>
        private int _isUseCoin;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1012205)]
            eMsgID = 1012205
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"targetMapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int targetMapId
        {
            get { return _targetMapId; }
            set { _targetMapId = value; }
        }

        /// <summary>
        /// IsRequired false with DefaultValue(null) means nothing is written while targetPos is
        /// null. A message without field 3 leaves targetPos null after reading, so readers need a
        /// null check.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name = @"targetPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public KVector3 targetPos
        {
            get { return _targetPos; }
            set { _targetPos = value; }
        }

        /// <summary>
        /// Because of IsRequired the value is written even when it is 0, so receivers get an
        /// explicit value in every message.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"isUseCoin", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int isUseCoin
        {
            get { return _isUseCoin; }
            set { _isUseCoin = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
