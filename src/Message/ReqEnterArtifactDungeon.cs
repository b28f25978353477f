//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqEnterArtifactDungeon")]
    public class ReqEnterArtifactDungeon : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Holds this request's message identifier. The payload is the same single artifactId as in
        /// ReqChangeShowArtifact, so this value is what tells the receiver which one it got.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1392202)]
            eMsgID = 1392202
        }

        private int _artifactId;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required, so protobuf-net emits field 1 even for artifactId 0. Negative values are
        /// varint-encoded in ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"artifactId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int artifactId {
            get { return _artifactId; }
            set { _artifactId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
