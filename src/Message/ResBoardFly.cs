/*
 * A response pairing a required entity id (field 1) with an ordered KVector3 list (field 2). It
 * has the same layout as ReqFly but its own MsgID value and list property name.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResBoardFly")]
    public partial class ResBoardFly : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is created once and never replaced. protobuf-net adds decoded points to it, so
        /// reading into a reused instance leaves the earlier points at the front.
        /// </summary>
        private readonly List<KVector3> _paths = new List<KVector3>();

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011119)]
            eMsgID = 1011119
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// The list is not marked required, so an empty list writes no field-2 entries and reads
        /// back as an empty list, never null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, Name = @"paths", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<KVector3> paths
        {
            get { return _paths; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
