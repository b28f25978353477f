/*
 * Declares protobuf-net message contracts: plain classes whose public properties carry ProtoMember
 * field numbers and wire formats, so a protobuf-net serializer can turn each instance into
 * protobuf bytes and back. The classes never call one another; their only links are shared value
 * types, such as the KVector3 positions used by several messages. Each class pairs private backing
 * fields with get/set properties, nests a MsgID enum holding one numeric constant, and implements
 * IExtensible so fields the contract does not know survive a read-and-write cycle. No logic runs
 * beyond property access, so wire compatibility rests on the field numbers and DataFormat choices.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;

namespace Message
{
    /// <summary>
    /// Five required fields: a string skill identifier, two ints and two KVector3 values. Because
    /// every member is IsRequired, protobuf-net writes all five even when an int holds 0, in
    /// ascending field-number order. The Serializable attribute also marks the type for .NET
    /// runtime serialization, while protobuf-net reads only the ProtoContract and ProtoMember
    /// attributes.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResUseSkill")]
    [global::System.Serializable]
    public class ResUseSkill : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The skill identifier is text, not a number; field 1 goes out length-delimited in UTF-8,
        /// so an example value "1001" becomes key 0x0A, length byte 4, then four bytes.
        /// </summary>
        private string _skillID;
        private int _referTarget;
        private int _attackerId;
        /// <summary>
        /// Reference-typed sub-messages with no initializer, so both stay null until a caller
        /// assigns them.
        /// </summary>
        private KVector3 _dir;
        private KVector3 _pos;

        /// <summary>
        /// The nested enum is not a ProtoMember, so it adds no bytes to a serialized ResUseSkill;
        /// it only attaches one numeric constant to this class, reachable as
        /// ResUseSkill.MsgID.eMsgID. Every class in this file nests its own MsgID, so the same name
        /// is a different type in each, and the values shown here are all distinct from one
        /// another.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031101)]
            eMsgID = 1031101
        }
        
        /// <summary>
        /// The getter returns the backing field with no null check, so a skillID that was never
        /// assigned reads as null.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillID", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skillID
        {
            get { return _skillID; }
            set { _skillID = value; }
        }
        /// <summary>
        /// TwosComplement writes the int as a plain varint: 300 takes two bytes (0xAC 0x02) after
        /// key 0x10, while any negative value such as -1 is sign-extended to 64 bits and takes ten
        /// bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"referTarget", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int referTarget
        {
            get { return _referTarget; }
            set { _referTarget = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackerId
        {
            get { return _attackerId; }
            set { _attackerId = value; }
        }
        /// <summary>
        /// DataFormat.Default on a class type writes it as a nested length-prefixed message under
        /// key 0x22 (field 4, wire type 2); the bytes inside come from the KVector3 contract.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"dir", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 dir
        {
            get { return _dir; }
            set { _dir = value; }
        }
        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"pos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 pos
        {
            get { return _pos; }
            set { _pos = value; }
        }
        /// <summary>
        /// Starts null; GetExtensionObject creates the store only when createIfMissing is true, and
        /// protobuf-net keeps unknown fields met while reading there so they are written back on
        /// the next serialize.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Three required ints and three optional fields; the optional ones are skipped on write when
    /// they equal their DefaultValue, so the bytes alone cannot tell a sent zero from an absent
    /// field.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResUseEffect")]
    [global::System.Serializable]
    public class ResUseEffect : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// deltaHP and orgHP are floats with about seven significant digits, so 123456.78 assigned
        /// to either is stored as 123456.78125.
        /// </summary>
        private int _attackerId;
        private int _effectId;
        private int _defender;
        private float _deltaHP;
        private float _orgHP;
        private int _flag;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031102)]
            eMsgID = 1031102
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"attackerId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int attackerId
        {
            get { return _attackerId; }
            set { _attackerId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int effectId
        {
            get { return _effectId; }
            set { _effectId = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"defender", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int defender
        {
            get { return _defender; }
            set { _defender = value; }
        }
        /// <summary>
        /// FixedSize stores the float as four little-endian bytes under key 0x25 (field 4, wire
        /// type 5); a deltaHP of 0 is left out entirely, and on read a missing field leaves the
        /// backing field at its initial 0.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"deltaHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float deltaHP
        {
            get { return _deltaHP; }
            set { _deltaHP = value; }
        }
        /// <summary>
        /// Same rule under key 0x2D: orgHP = 120 with deltaHP = 0 puts only the orgHP entry on the
        /// wire among the two floats.
        /// </summary>
        [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"orgHP", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
        [global::System.ComponentModel.DefaultValue(default(float))]
        public float orgHP
        {
            get { return _orgHP; }
            set { _orgHP = value; }
        }
        /// <summary>
        /// Optional varint under key 0x30; 0 is omitted, and a negative flag costs ten bytes like
        /// other TwosComplement ints.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"flag", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(default(int))]
        public int flag
        {
            get { return _flag; }
            set { _flag = value; }
        }
        /// <summary>
        /// Each instance owns its own unknown-field store; it is not shared with other messages.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Pairs an entity id with a free-form string parameter; the string is carried as is, and
    /// nothing in this class parses or checks its content.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResComa")]
    [global::System.Serializable]
    public class ResComa : global::ProtoBuf.IExtensible
    {

        private int _entityId;
        private string _comaParam;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031103)]
            eMsgID = 1031103
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        /// <summary>
        /// Required, so an empty string still produces key 0x12 followed by a zero length byte
        /// rather than being dropped.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"comaParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string comaParam
        {
            get { return _comaParam; }
            set { _comaParam = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Carries an entity id, an add-or-remove flag and a list of int marks; isAddMark is a bool
    /// that protobuf-net writes as a varint 0 or 1 under key 0x10.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResChangeMrak")]
    [global::System.Serializable]
    public class ResChangeMrak : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private bool _isAddMark;
        /// <summary>
        /// Created once and readonly, so the list is never null and protobuf-net fills it in place
        /// on read instead of assigning a new one; reading into an instance that already holds
        /// items appends to them, and duplicates are kept as sent.
        /// </summary>
        private readonly global::System.Collections.Generic.List<int> _markList = new global::System.Collections.Generic.List<int>();

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031104)]
            eMsgID = 1031104
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAddMark", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool isAddMark
        {
            get { return _isAddMark; }
            set { _isAddMark = value; }
        }
        /// <summary>
        /// Not marked IsPacked, so each element is written as its own key 0x18 plus varint: [3, 3,
        /// -1] yields three entries, the last one ten bytes long. An empty list writes nothing.
        /// With no setter, callers change the contents through Add or Clear.
        /// </summary>
        [global::ProtoBuf.ProtoMember(3, Name=@"markList", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public global::System.Collections.Generic.List<int> markList
        {
            get { return _markList; }
        }

        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Two required entity ids; both are always written, so a killerEntityId of 0 still appears as
    /// key 0x10 followed by byte 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResDead")]
    [global::System.Serializable]
    public class ResDead : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private int _killerEntityId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031105)]
            eMsgID = 1031105
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"killerEntityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int killerEntityId
        {
            get { return _killerEntityId; }
            set { _killerEntityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// A single required entity id; the shortest encoding is two bytes, key 0x08 then a one-byte
    /// varint, for any value from 0 to 127.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResRevive")]
    [global::System.Serializable]
    public class ResRevive : global::ProtoBuf.IExtensible
    {
        private int _entityId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1031106)]
            eMsgID = 1031106
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Same layout as ResRevive, a lone required entityId on field 1, so both produce identical
    /// bytes for the same id; only the class the reader picks, and its MsgID value, tell them
    /// apart.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqReviveUseProp")]
    [global::System.Serializable]
    public class ReqReviveUseProp : global::ProtoBuf.IExtensible
    {
        private int _entityId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032102)]
            eMsgID = 1032102
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Another class with exactly the entityId-only shape; each of these can deserialize the
    /// others' bytes without error, so the type cannot be recovered from the payload itself.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqReviveNormal")]
    [global::System.Serializable]
    public class ReqReviveNormal : global::ProtoBuf.IExtensible
    {
        private int _entityId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032103)]
            eMsgID = 1032103
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Identical wire form to ReqReviveNormal: entityId 42 serializes as the two bytes 08 2A.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqPickupGoods")]
    [global::System.Serializable]
    public class ReqPickupGoods : global::ProtoBuf.IExtensible
    {
        private int _entityId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032104)]
            eMsgID = 1032104
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Although the field is named modeId, protobuf-net binds by field number, not by name: bytes
    /// from ReqSetPkMode read into ResRevive land in entityId.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqSetPkMode")]
    [global::System.Serializable]
    public class ReqSetPkMode : global::ProtoBuf.IExtensible
    {
        private int _modeId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032105)]
            eMsgID = 1032105
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modeId
        {
            get { return _modeId; }
            set { _modeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Mirrors ReqSetPkMode field for field; only the class and its MsgID constant differ.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResPkMode")]
    [global::System.Serializable]
    public class ResPkMode : global::ProtoBuf.IExtensible
    {
        private int _modeId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032106)]
            eMsgID = 1032106
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"modeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int modeId
        {
            get { return _modeId; }
            set { _modeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// A skill id string and two positions. Inside this class the simple name KVector3 resolves to
    /// the class nested below, because C# looks in the enclosing class before the namespace, so
    /// startPos and endPos use that nested type; the other classes here cannot reach it by the
    /// simple name.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqDart")]
    [global::System.Serializable]
    public class ReqDart : global::ProtoBuf.IExtensible
    {
        private string _skillId;
        private KVector3 _startPos;
        private KVector3 _endPos;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1032107)]
            eMsgID = 1032107
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"skillId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string skillId
        {
            get { return _skillId; }
            set { _skillId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 startPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 endPos
        {
            get { return _endPos; }
            set { _endPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        
        /// <summary>
        /// Three required floats, each FixedSize, so every vector encodes to 15 bytes: three
        /// one-byte keys (0x0D, 0x15, 0x1D) plus three four-byte values. Held in ReqDart.startPos
        /// it is wrapped as key 0x12 and length byte 0x0F.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"KVector3")]
        [global::System.Serializable]
        public class KVector3 : global::ProtoBuf.IExtensible
        {
            private float _x;
            private float _y;
            private float _z;

            /// <summary>
            /// Even x = 0 is written, because required members skip the default-value check; this
            /// keeps the sub-message length at exactly 15.
            /// </summary>
            [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float x
            {
                get { return _x; }
                set { _x = value; }
            }
            [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float y
            {
                get { return _y; }
                set { _y = value; }
            }
            [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
            public float z
            {
                get { return _z; }
                set { _z = value; }
            }
            /// <summary>
            /// The nested vector keeps its own unknown-field store, separate from the one on the
            /// enclosing ReqDart.
            /// </summary>
            private global::ProtoBuf.IExtension extensionObject;
            global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
                => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
        }
    }
    
    /// <summary>
    /// An entity id plus a string parameter carried as is, the same shape as ResComa; the two
    /// differ only by type and MsgID.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResBroadcastDart")]
    [global::System.Serializable]
    public class ResBroadcastDart : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private string _dartParam;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1011121)]
            eMsgID = 1011121
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"dartParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string dartParam
        {
            get { return _dartParam; }
            set { _dartParam = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// beakTime is a required int written as a varint, so 0 is still sent and a negative value
    /// costs ten bytes. endPos uses the KVector3 visible at namespace scope, not the one nested in
    /// ReqDart.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResBeakBack")]
    [global::System.Serializable]
    public class ResBeakBack : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private int _beakTime;
        private KVector3 _endPos;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1011122)]
            eMsgID = 1011122
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"beakTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beakTime
        {
            get { return _beakTime; }
            set { _beakTime = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 endPos
        {
            get { return _endPos; }
            set { _endPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Carries both ends of a movement for one entity. startPos and endPos are separate references,
    /// so assigning the same KVector3 object to both writes its contents twice, once under key 0x12
    /// and once under 0x1A.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResMakeFly")]
    [global::System.Serializable]
    public class ResMakeFly : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private KVector3 _startPos;
        private KVector3 _endPos;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1011123)]
            eMsgID = 1011123
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"startPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 startPos
        {
            get { return _startPos; }
            set { _startPos = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"endPos", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 endPos
        {
            get { return _endPos; }
            set { _endPos = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// A single required int; it names a beautyId rather than an entity id, but its bytes take the
    /// same field-1 varint form as the entity-only messages.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ReqSummonBeauty")]
    [global::System.Serializable]
    public class ReqSummonBeauty : global::ProtoBuf.IExtensible
    {
        private int _beautyId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2082201)]
            eMsgID = 2082201
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"beautyId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int beautyId
        {
            get { return _beautyId; }
            set { _beautyId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// active is required, so false is still sent as key 0x10 with byte 0x00 rather than being left
    /// out.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name=@"ResSetBeautyActive")]
    [global::System.Serializable]
    public class ResSetBeautyActive : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private bool _active;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2081101)]
            eMsgID = 2081101
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public bool active
        {
            get { return _active; }
            set { _active = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Two required ints on fields 1 and 2: entityId 5 and shapeId 2 serialize as the four bytes 08
    /// 05 10 02.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResChangeBeautyShape")]
    [global::System.Serializable]
    public class ResChangeBeautyShape : global::ProtoBuf.IExtensible
    {
        private int _entityId;
        private int _shapeId;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2081102)]
            eMsgID = 2081102
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int shapeId
        {
            get { return _shapeId; }
            set { _shapeId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Three required ints; time is a plain varint, so 0 is still sent and 1000 takes two bytes
    /// (0xE8 0x07) after key 0x18. The casing buffID and entityID has no effect on the bytes, since
    /// matching is by field number.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResAddBuff")]
    [global::System.Serializable]
    public class ResAddBuff : global::ProtoBuf.IExtensible
    {
        private int _buffID;
        private int _entityID;
        private int _time;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1041101)]
            eMsgID = 1041101
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffID
        {
            get { return _buffID; }
            set { _buffID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"entityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityID
        {
            get { return _entityID; }
            set { _entityID = value; }
        }
        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int time
        {
            get { return _time; }
            set { _time = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
    
    /// <summary>
    /// Same first two fields as ResAddBuff without time; a ResAddBuff payload read as ResRemoveBuff
    /// does not fail, and its field 3 goes into the extension store because this contract does not
    /// know it.
    /// </summary>
    [global::ProtoBuf.ProtoContract(Name = @"ResRemoveBuff")]
    [global::System.Serializable]
    public class ResRemoveBuff : global::ProtoBuf.IExtensible
    {
        private int _buffID;
        private int _entityID;

        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1041102)]
            eMsgID = 1041102
        }
        
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"buffID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int buffID
        {
            get { return _buffID; }
            set { _buffID = value; }
        }
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"entityID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityID
        {
            get { return _entityID; }
            set { _entityID = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

}
