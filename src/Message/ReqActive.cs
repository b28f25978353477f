//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ReqActive")]
    public class ReqActive : global::ProtoBuf.IExtensible {
        /// <summary>
        /// The single member holds this request's message identifier. ResActive has the same
        /// payload shape, so only this number tells the two apart.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1392201)]
            eMsgID = 1392201
        }

        private int _id;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Because the field is required, protobuf-net writes field 1 even when id is 0.
        /// TwosComplement is a plain varint, so a negative id costs ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int id {
            get { return _id; }
            set { _id = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
