/*
 * A request holding only an ordered list of KVector3 points under field 1; apart from kept unknown
 * fields, nothing else is serialized.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqStartMove")]
    public partial class ReqStartMove : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Because the list has only a getter, protobuf-net fills it in place. Three points are
        /// written as three separate field-1 entries in the same order, and zero points produce an
        /// empty message.
        /// </summary>
        private readonly List<KVector3> _paths = new List<KVector3>();
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101201)]
            eMsgID = 101201
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"paths", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<KVector3> paths
        {
            get { return _paths; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
