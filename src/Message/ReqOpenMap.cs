/*
 * Defines three protobuf-net contracts: an empty ReqOpenMap, a TeamPlayerInfo record, and
 * ResOpenMap, which holds a list of TeamPlayerInfo entries. Each TeamPlayerInfo is written as one
 * length-prefixed field-1 item inside ResOpenMap, in list order. All three classes keep
 * unrecognized fields in their own extensionObject, so those fields survive a read followed by a
 * write.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ReqOpenMap")]
    public partial class ReqOpenMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Stays null until GetExtensionObject is called with createIfMissing set to true.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1012112)]
            eMsgID = 1012112
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"TeamPlayerInfo")]
    public partial class TeamPlayerInfo : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        /// <summary>
        /// Holds the KVector3 for field 2; it keeps its type's default on a new instance until it
        /// is assigned or read from the wire.
        /// </summary>
        private KVector3 _pos;
        private int _job;
        private string _name;
        private global::ProtoBuf.IExtension extensionObject;

        /// <summary>
        /// Field numbers 1 to 4 fix the wire tags. Renaming a property leaves the bytes unchanged,
        /// but renumbering a member breaks compatibility with peers that use the existing numbers.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }

        /// <summary>
        /// job is written as a plain varint, and because of IsRequired it is written even when it
        /// is 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"job", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int job
        {
            get { return _job; }
            set { _job = value; }
        }

        /// <summary>
        /// The name is written as a length-prefixed UTF-8 string under tag 4.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string name
        {
            get { return _name; }
            set { _name = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResOpenMap")]
    public partial class ResOpenMap : global::ProtoBuf.IExtensible
    {
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The list is readonly and has only a getter. Deserializing into an existing instance
        /// appends the decoded entries after any already present instead of replacing them.
        /// </summary>
        private readonly List<TeamPlayerInfo> _info = new List<TeamPlayerInfo>();

        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011212)]
            eMsgID = 1011212
        }

        [global::ProtoBuf.ProtoMember(1, Name = @"info", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public List<TeamPlayerInfo> info
        {
            get { return _info; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
