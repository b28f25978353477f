//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResActive")]
    public class ResActive : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The single member holds this response's identifier. Its payload matches ReqActive's, so
        /// the two are distinguished only by this value.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1391201)]
            eMsgID = 1391201
        }

        private int _id;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// As a required varint, field 1 is written even for 0, and negative ids take ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// Unrecognized fields read into this message stay in extensionObject and are written again
        /// on output.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
