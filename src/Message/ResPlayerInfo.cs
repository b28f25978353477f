using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// The local role on entering the game. data is a JSON object with the rest of the role state
		/// (read by CRole.InitInstance); serverTime is the server clock in ms.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResPlayerInfo")]
		public class ResPlayerInfo : IExtensible
		{
			// No id for this message in the code: it is EEventID.PLAYER_INFO, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1011101)]
				eMsgID = 1011101,
			}

			private string _roleId;
			[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.Default)]
			public string roleId
			{
				get { return _roleId; }
				set { _roleId = value; }
			}
			private int _prefession;
			[ProtoMember(2, IsRequired = true, Name=@"prefession", DataFormat = DataFormat.TwosComplement)]
			public int prefession
			{
				get { return _prefession; }
				set { _prefession = value; }
			}
			private string _nickname;
			[ProtoMember(3, IsRequired = true, Name=@"nickname", DataFormat = DataFormat.Default)]
			public string nickname
			{
				get { return _nickname; }
				set { _nickname = value; }
			}
			private int _level;
			[ProtoMember(4, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private int _transferLevel;
			[ProtoMember(5, IsRequired = true, Name=@"transferLevel", DataFormat = DataFormat.TwosComplement)]
			public int transferLevel
			{
				get { return _transferLevel; }
				set { _transferLevel = value; }
			}
			private int _fightPower;
			[ProtoMember(6, IsRequired = true, Name=@"fightPower", DataFormat = DataFormat.TwosComplement)]
			public int fightPower
			{
				get { return _fightPower; }
				set { _fightPower = value; }
			}
			private int _diamond;
			[ProtoMember(7, IsRequired = true, Name=@"diamond", DataFormat = DataFormat.TwosComplement)]
			public int diamond
			{
				get { return _diamond; }
				set { _diamond = value; }
			}
			private int _bindDiamond;
			[ProtoMember(8, IsRequired = true, Name=@"bindDiamond", DataFormat = DataFormat.TwosComplement)]
			public int bindDiamond
			{
				get { return _bindDiamond; }
				set { _bindDiamond = value; }
			}
			private long _gold;
			[ProtoMember(9, IsRequired = true, Name=@"gold", DataFormat = DataFormat.TwosComplement)]
			public long gold
			{
				get { return _gold; }
				set { _gold = value; }
			}
			private int _speed;
			[ProtoMember(10, IsRequired = true, Name=@"speed", DataFormat = DataFormat.TwosComplement)]
			public int speed
			{
				get { return _speed; }
				set { _speed = value; }
			}
			private long _serverTime;
			[ProtoMember(11, IsRequired = true, Name=@"serverTime", DataFormat = DataFormat.TwosComplement)]
			public long serverTime
			{
				get { return _serverTime; }
				set { _serverTime = value; }
			}
			private string _data;
			[ProtoMember(12, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
			public string data
			{
				get { return _data; }
				set { _data = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
