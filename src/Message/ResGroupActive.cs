//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResGroupActive")]
    public class ResGroupActive : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The single member is this response's identifier. The payload is a string id, the same
        /// shape as KArtifactGroup, which has no identifier.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1391202)]
            eMsgID = 1391202
        }

        private string _id;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// DataFormat.Default encodes the string as UTF-8 in length-prefixed field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Unrecognized fields from a read stay in extensionObject for the next write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
