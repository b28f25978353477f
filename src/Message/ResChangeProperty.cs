/*
 * A response reporting changed properties for one entity: a required entity id (field 1), a
 * repeated Property list (field 2) and a required int reason (field 3). The list is declared
 * between the other two members in the class, but protobuf-net writes by tag order 1, 2, 3
 * regardless of declaration order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeProperty")]
    public partial class ResChangeProperty : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private int _reason;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011107)]
            eMsgID = 1011107
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        /// <summary>
        /// The list is readonly and has only a getter, so decoded Property entries are appended to
        /// this instance. An empty list adds no bytes and reads back empty, not null.
        /// </summary>
        private readonly List<Property> _changedProperty = new List<Property>();

        [global::ProtoBuf.ProtoMember(2, Name = @"changedProperty", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Property> changedProperty
        {
            get { return _changedProperty; }
        }

        /// <summary>
        /// Sent as a plain varint even when it is 0, because of IsRequired.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"reason", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int reason
        {
            get { return _reason; }
            set { _reason = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
