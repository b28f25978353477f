//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    /// <summary>
    /// Same shape as KArtifact, except that the id is a string and there is no message identifier.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KArtifactGroup")]
    public class KArtifactGroup : global::ProtoBuf.IExtensible {
        private string _id;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// DataFormat.Default writes the string as UTF-8 in a length-prefixed field 1.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Unrecognized fields read into this object are kept in extensionObject for the next
        /// write.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
