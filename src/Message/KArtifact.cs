//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    /// <summary>
    /// A protobuf contract with one required integer field. Unlike the request and response
    /// classes, it has no MsgID enum, so it carries no message identifier of its own.
    /// </summary>
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"KArtifact")]
    public class KArtifact : global::ProtoBuf.IExtensible {
        private int _id;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Lets protobuf-net keep fields it does not recognize on read and write them back out.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
