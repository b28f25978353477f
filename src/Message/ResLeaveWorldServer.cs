/*
 * A response with no data fields. Its nested MsgID constant is its only typed content, and an
 * instance serializes only unknown fields it previously read.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResLeaveWorldServer")]
    public partial class ResLeaveWorldServer : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011132)]
            eMsgID = 1011132
        }
        /// <summary>
        /// Passes extensionObject by ref so protobuf-net can create and store the unknown-field
        /// store when it is first needed.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
