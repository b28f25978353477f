//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResPowerChanged")]
    public class ResPowerChanged : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Holds this response's identifier, which alone distinguishes it from ResArtifactBuffPower
        /// because both carry one integer.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1391203)]
            eMsgID = 1391203
        }

        private int _addPower;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required varint field 1: an addPower of 0 is still written, and a negative addPower
        /// takes ten bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"addPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int addPower {
            get { return _addPower; }
            set { _addPower = value; }
        }
        /// <summary>
        /// Unrecognized fields survive a read-then-write through extensionObject.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
