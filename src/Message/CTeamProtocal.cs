/*
 * Declares the protobuf-net contracts for team and chat messages. Two messages carry repeated
 * lists (role id strings and team id ints), ReqSay carries a text plus a type, and the rest carry
 * a single required int or string. Each class nests a MsgID enum with one identifier and
 * implements IExtensible, so fields it does not map are kept across a read and rewrite. The list
 * members are getter-only over readonly fields, so protobuf-net adds into the existing list while
 * reading instead of assigning a new one.
 */
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    [global::ProtoBuf.ProtoContract(Name=@"ReqInviteTeam")]
    [global::System.Serializable]
    public partial class ReqInviteTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Created up front and readonly, so roleIds is never null. Callers fill it rather than
        /// replace it. An empty list writes nothing, and a reader gets an empty list back.
        /// </summary>
        private readonly global::System.Collections.Generic.List<string> _roleIds = new global::System.Collections.Generic.List<string>();
        /// <summary>
        /// Repeated string field 1 with no IsRequired. Each role id is written as its own field-1
        /// entry in list order, and both order and duplicates survive the round trip.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, Name=@"roleIds", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public global::System.Collections.Generic.List<string> roleIds
        {
            get { return _roleIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2142202)]
            eMsgID = 2142202
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqInjectTeam")]
    [global::System.Serializable]
    public partial class ReqInjectTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same getter-only list pattern, here for ints. Without IsPacked, each id is written with
        /// its own tag and varint, so three ids cost three tags.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _teamIds = new global::System.Collections.Generic.List<int>();
        [global::ProtoBuf.ProtoMember(1, Name=@"teamIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> teamIds
        {
            get { return _teamIds; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1082208)]
            eMsgID = 1082208
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqRequestJoinTeam")]
    [global::System.Serializable]
    public partial class ReqRequestJoinTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Unlike ReqInjectTeam.teamIds, this teamIds holds a single required int. It is written as
        /// field 1 even when it is 0.
        /// </summary>
        private int _teamIds;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"teamIds", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int teamIds
        {
            get { return _teamIds; }
            set { _teamIds = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2142208)]
            eMsgID = 2142208
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ResRequestJoinTeam")]
    [global::System.Serializable]
    public partial class ResRequestJoinTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A required string written as length-prefixed UTF-8, so an empty roleid still produces a
        /// tag and a zero length.
        /// </summary>
        private string _roleid;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleid", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleid
        {
            get { return _roleid; }
            set { _roleid = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2141209)]
            eMsgID = 2141209
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqSay")]
    [global::System.Serializable]
    public partial class ReqSay : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// text (field 1) and type (field 2) are both required. protobuf-net writes fields in
        /// field-number order, so text always precedes type on the wire.
        /// </summary>
        private string _text;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"text", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string text
        {
            get { return _text; }
            set { _text = value; }
        }
        private int _type;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2142214)]
            eMsgID = 2142214
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqJoinTeam")]
    [global::System.Serializable]
    public partial class ReqJoinTeam : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same single-string layout as ResRequestJoinTeam, under a different property name and
        /// MsgID. Because property names do not reach the wire, equal ids produce identical bytes.
        /// </summary>
        private string _roleId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2142216)]
            eMsgID = 2142216
        }

        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
