/*
 * A request with two required KVector3 values, stopPos as field 1 and direction as field 2, each
 * written as a length-prefixed embedded message.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqStopMove")]
    public partial class ReqStopMove : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both vectors keep their type's default on a new instance and are set either directly or
        /// from fields 1 and 2 when read.
        /// </summary>
        private KVector3 _stopPos;
        private KVector3 _direction;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 101202)]
            eMsgID = 101202
        }

        /// <summary>
        /// Field 1 must stay 1 and field 2 must stay 2; swapping them would make peers read the
        /// stop position as the direction.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"stopPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 stopPos
        {
            get { return _stopPos; }
            set { _stopPos = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 direction
        {
            get { return _direction; }
            set { _direction = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
