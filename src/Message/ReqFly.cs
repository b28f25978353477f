/*
 * A serializable request that pairs an entity id (field 1) with an ordered list of KVector3 points
 * (field 2) for protobuf-net.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqFly")]
    public partial class ReqFly : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is readonly and has only a getter, so protobuf-net appends decoded points to
        /// this same list. Each point is written as its own field-2 entry in list order, and an
        /// empty list writes nothing.
        /// </summary>
        private readonly List<KVector3> _roads = new List<KVector3>();

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011207)]
            eMsgID = 1011207
        }

        /// <summary>
        /// IsRequired makes protobuf-net write the value even when it is 0. TwosComplement uses a
        /// plain varint, so a negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, Name = @"roads", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<KVector3> roads
        {
            get { return _roads; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
