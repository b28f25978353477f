/*
 * Defines the protobuf-net reply that carries the role's starting state under tags 1 to 12. It
 * holds identity and name strings, level and power counters, three currencies, speed, a server
 * clock value and a free-form data string. Backing fields are listed first, and the tagged
 * properties follow in tag order. The nested MsgID enum holds the id 1011101, one below the
 * map-entry reply's 1011102.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResPlayerInfo")]
    public partial class ResPlayerInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The local role on entering the game. data is a JSON object with the rest of the role state
        /// (read by CRole.InitInstance); serverTime is the server clock in ms.
        /// </summary>
        private string _roleId;
        private int _prefession;
        private string _nickname;
        private int _level;
        private int _transferLevel;
        private int _fightPower;
        private int _diamond;
        private int _bindDiamond;
        /// <summary>
        /// gold and serverTime are the only 64-bit fields, so a gold total of 3,000,000,000 fits
        /// here but would overflow an int.
        /// </summary>
        private long _gold;
        private int _speed;
        private long _serverTime;
        private string _data;
        private global::ProtoBuf.IExtension extensionObject;

        // No id for this message in the code: it is EEventID.PLAYER_INFO, the value chosen there.
        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011101)]
            eMsgID = 1011101
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string roleId
        {
            get { return _roleId; }
            set { _roleId = value; }
        }

        /// <summary>
        /// Binary protobuf goes by tag 2, not by the Name string, so correcting the property name
        /// would not change the encoded bytes.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"prefession", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int prefession
        {
            get { return _prefession; }
            set { _prefession = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"nickname", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string nickname
        {
            get { return _nickname; }
            set { _nickname = value; }
        }

        [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name = @"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int level
        {
            get { return _level; }
            set { _level = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int transferLevel
        {
            get { return _transferLevel; }
            set { _transferLevel = value; }
        }

        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int fightPower
        {
            get { return _fightPower; }
            set { _fightPower = value; }
        }

        [global::ProtoBuf.ProtoMember(7, IsRequired = true, Name = @"diamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int diamond
        {
            get { return _diamond; }
            set { _diamond = value; }
        }

        /// <summary>
        /// diamond and bindDiamond are separate int tags 7 and 8, so each is capped at
        /// 2,147,483,647, unlike gold.
        /// </summary>
        [global::ProtoBuf.ProtoMember(8, IsRequired = true, Name = @"bindDiamond", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int bindDiamond
        {
            get { return _bindDiamond; }
            set { _bindDiamond = value; }
        }

        [global::ProtoBuf.ProtoMember(9, IsRequired = true, Name = @"gold", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long gold
        {
            get { return _gold; }
            set { _gold = value; }
        }

        [global::ProtoBuf.ProtoMember(10, IsRequired = true, Name = @"speed", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int speed
        {
            get { return _speed; }
            set { _speed = value; }
        }

        /// <summary>
        /// serverTime is an int64 varint, so a value of 1,000 costs two bytes and a large value up
        /// to ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(11, IsRequired = true, Name = @"serverTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public long serverTime
        {
            get { return _serverTime; }
            set { _serverTime = value; }
        }

        /// <summary>
        /// data sits under key byte 0x62 (12 shifted left three bits, plus wire type 2) and is kept
        /// as raw text, leaving any parsing to the reader.
        /// </summary>
        [global::ProtoBuf.ProtoMember(12, IsRequired = true, Name = @"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public string data
        {
            get { return _data; }
            set { _data = value; }
        }
        /// <summary>
        /// Unknown tags beyond 12 go to the extension holder, so a sender that adds fields does not
        /// break decoding of this class.
        /// </summary>
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
