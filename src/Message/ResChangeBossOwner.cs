/*
 * A response with two required ints, bossEntityId as field 1 and ownerEntityId as field 2, each
 * written by protobuf-net as a plain varint.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResChangeBossOwner")]
    public partial class ResChangeBossOwner : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Both ids are serialized even when 0, because IsRequired turns off protobuf-net's
        /// skipping of default values. A message with both ids at 0 still holds four bytes.
        /// </summary>
        private int _bossEntityId;
        private int _ownerEntityId;
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011108)]
            eMsgID = 1011108
        }

        /// <summary>
        /// The tag numbers tie each value to its meaning on the wire; exchanging 1 and 2 would swap
        /// boss and owner for any peer using the current layout.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"bossEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bossEntityId
        {
            get { return _bossEntityId; }
            set { _bossEntityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"ownerEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int ownerEntityId
        {
            get { return _ownerEntityId; }
            set { _ownerEntityId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
