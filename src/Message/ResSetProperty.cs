/*
 * A response holding only a repeated Property list under field 1, with each entry written as its
 * own length-prefixed field-1 item in list order.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResSetProperty")]
    public partial class ResSetProperty : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is readonly and never null. With no setter, protobuf-net appends decoded
        /// entries here, so reading into a reused instance keeps earlier entries ahead of the new
        /// ones.
        /// </summary>
        private readonly List<Property> _properties = new List<Property>();

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011117)]
            eMsgID = 1011117
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"properties", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<Property> properties
        {
            get { return _properties; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
