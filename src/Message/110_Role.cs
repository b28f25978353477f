using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResRein")]
		public class ResRein : IExtensible
		{
			// No id for this message in the code: it is EEventID.REIN, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101102)]
				eMsgID = 1101102,
			}

			private int _transferLevel;
			[ProtoMember(1, IsRequired = true, Name=@"transferLevel", DataFormat = DataFormat.TwosComplement)]
			public int transferLevel
			{
				get { return _transferLevel; }
				set { _transferLevel = value; }
			}
			private int _level;
			[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private long _exp;
			[ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
			public long exp
			{
				get { return _exp; }
				set { _exp = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResLevelUp")]
		public class ResLevelUp : IExtensible
		{
			// No id for this message in the code: it is EEventID.LEVEL_UP, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101103)]
				eMsgID = 1101103,
			}

			private int _level;
			[ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private long _exp;
			[ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = DataFormat.TwosComplement)]
			public long exp
			{
				get { return _exp; }
				set { _exp = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResFightPower")]
		public class ResFightPower : IExtensible
		{
			// No id for this message in the code: it is EEventID.FIGHTPOWER, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101104)]
				eMsgID = 1101104,
			}

			private int _fightPower;
			[ProtoMember(1, IsRequired = true, Name=@"fightPower", DataFormat = DataFormat.TwosComplement)]
			public int fightPower
			{
				get { return _fightPower; }
				set { _fightPower = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResAddCultivation")]
		public class ResAddCultivation : IExtensible
		{
			// No id for this message in the code: it is EEventID.ADD_CULTIVATION, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101105)]
				eMsgID = 1101105,
			}

			private int _value;
			[ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
			public int value
			{
				get { return _value; }
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResAddSkillExp")]
		public class ResAddSkillExp : IExtensible
		{
			// No id for this message in the code: it is EEventID.ADD_SKILLEXP, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101106)]
				eMsgID = 1101106,
			}

			private int _value;
			[ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
			public int value
			{
				get { return _value; }
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// An empty oldSkill means a new skill rather than an upgrade.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResLevelUpSkill")]
		public class ResLevelUpSkill : IExtensible
		{
			// No id for this message in the code: it is EEventID.LEVELUP_SKILL, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101107)]
				eMsgID = 1101107,
			}

			private string _oldSkill = string.Empty;
			[ProtoMember(1, IsRequired = false, Name=@"oldSkill", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string oldSkill
			{
				get { return _oldSkill; }
				set { _oldSkill = value; }
			}
			private string _newSkill;
			[ProtoMember(2, IsRequired = true, Name=@"newSkill", DataFormat = DataFormat.Default)]
			public string newSkill
			{
				get { return _newSkill; }
				set { _newSkill = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResUseTitle")]
		public class ResUseTitle : IExtensible
		{
			// No id for this message in the code: it is EEventID.USE_TITLE, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101108)]
				eMsgID = 1101108,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _titleId;
			[ProtoMember(2, IsRequired = true, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
			public int titleId
			{
				get { return _titleId; }
				set { _titleId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResAddTitle")]
		public class ResAddTitle : IExtensible
		{
			// No id for this message in the code: it is EEventID.ADD_TITLE, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101109)]
				eMsgID = 1101109,
			}

			private int _titleId;
			[ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = DataFormat.TwosComplement)]
			public int titleId
			{
				get { return _titleId; }
				set { _titleId = value; }
			}
			private bool _isAdd;
			[ProtoMember(2, IsRequired = true, Name=@"isAdd", DataFormat = DataFormat.Default)]
			public bool isAdd
			{
				get { return _isAdd; }
				set { _isAdd = value; }
			}
			private string _pastTime = string.Empty;
			[ProtoMember(3, IsRequired = false, Name=@"pastTime", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string pastTime
			{
				get { return _pastTime; }
				set { _pastTime = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResBroadRein")]
		public class ResBroadRein : IExtensible
		{
			// No id for this message in the code: it is EEventID.BROAD_REIN, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101110)]
				eMsgID = 1101110,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _transferLevel;
			[ProtoMember(2, IsRequired = true, Name=@"transferLevel", DataFormat = DataFormat.TwosComplement)]
			public int transferLevel
			{
				get { return _transferLevel; }
				set { _transferLevel = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResBroadLevel")]
		public class ResBroadLevel : IExtensible
		{
			// No id for this message in the code: it is EEventID.BROAD_LEVEL, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101111)]
				eMsgID = 1101111,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _level;
			[ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResExpToCultivation")]
		public class ResExpToCultivation : IExtensible
		{
			// No id for this message in the code: it is EEventID.EXP_TO_CULITIVATION, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101112)]
				eMsgID = 1101112,
			}

			private int _times;
			[ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = DataFormat.TwosComplement)]
			public int times
			{
				get { return _times; }
				set { _times = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResAmbitInfo")]
		public class ResAmbitInfo : IExtensible
		{
			// No id for this message in the code: it is EEventID.UP_AMBIT, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1101114)]
				eMsgID = 1101114,
			}

			private int _curId;
			[ProtoMember(1, IsRequired = true, Name=@"curId", DataFormat = DataFormat.TwosComplement)]
			public int curId
			{
				get { return _curId; }
				set { _curId = value; }
			}
			private int _entityId;
			[ProtoMember(2, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqUpAmbit")]
		public class ReqUpAmbit : IExtensible
		{
			// Sent as 1102162 by CRoleService.ReqUpAmbit.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1102162)]
				eMsgID = 1102162,
			}

			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
