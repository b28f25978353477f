/*
 * Carries no data fields, so serializing an instance writes only unknown fields it kept from an
 * earlier read; the nested MsgID constant is its only typed content.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqCloseMap")]
    public partial class ReqCloseMap : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1012213)]
            eMsgID = 1012213
        }
        /// <summary>
        /// Passes extensionObject by ref so protobuf-net creates the unknown-field store only when
        /// createIfMissing is true, and then reuses it.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
