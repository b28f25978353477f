//  代码生成工具，请勿直接修改
using System;
using Tower;
using ProtoBuf;

namespace Message {
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ResArtifactBuffPower")]
    public class ResArtifactBuffPower : global::ProtoBuf.IExtensible {
        /// <summary>
        /// Holds this response's message identifier. The payload is a single integer, like
        /// ResPowerChanged, so only this value separates them.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1391204)]
            eMsgID = 1391204
        }

        private int _buffPower;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Required field 1 as a plain varint: written even when buffPower is 0, with ten bytes for
        /// any negative value.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buffPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffPower {
            get { return _buffPower; }
            set { _buffPower = value; }
        }
        /// <summary>
        /// Lets protobuf-net store unrecognized fields and emit them again.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
}
