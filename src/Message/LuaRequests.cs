using System;
using ProtoBuf;
namespace Message
{
		// The requests the game's Lua sends for the C# (Tower.LuaBrigde callers) and the bag message
		// it takes: no ids for them in the code, the values are chosen (ResAddItem's hundreds digit
		// 2 routes it to Lua, MessageHandle).

		/// <summary>
		/// The role mounts (isOn) or rides down; answered with ResSetMountState.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ReqSetMountState")]
		public class ReqSetMountState : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2072104)]
				eMsgID = 2072104,
			}
			[ProtoMember(1, IsRequired = true, Name=@"isOn", DataFormat = DataFormat.Default)]
			public bool isOn { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// The role puts roleId on its enemy list; answered with ResAddEnemy.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ReqAddEnemy")]
		public class ReqAddEnemy : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1242120)]
				eMsgID = 1242120,
			}
			[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.Default)]
			public string roleId { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// The role asks to join the guild of a chat link (type 5).
		/// </summary>
		[Serializable, ProtoContract(Name=@"ReqApplyJoin")]
		public class ReqApplyJoin : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1312101)]
				eMsgID = 1312101,
			}
			[ProtoMember(1, IsRequired = true, Name=@"guildId", DataFormat = DataFormat.Default)]
			public string guildId { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// The role grabs the red envelope of a chat link (type 6).
		/// </summary>
		[Serializable, ProtoContract(Name=@"ReqGrabRedEnvelope")]
		public class ReqGrabRedEnvelope : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1322101)]
				eMsgID = 1322101,
			}
			[ProtoMember(1, IsRequired = true, Name=@"envelopeId", DataFormat = DataFormat.Default)]
			public string envelopeId { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// The role uses num of an item it has (ReqUseItem) or buys num from the trading hall
		/// (ReqBuyItem).
		/// </summary>
		[Serializable, ProtoContract(Name=@"ReqUseItem")]
		public class ReqUseItem : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1052101)]
				eMsgID = 1052101,
			}
			[ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
			public int itemId { get; set; }
			[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
			public int num { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqBuyItem")]
		public class ReqBuyItem : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1052102)]
				eMsgID = 1052102,
			}
			[ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
			public int itemId { get; set; }
			[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
			public int num { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// num of an item put in the role's bag (a drop picked up), for the bag Lua keeps.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResAddItem")]
		public class ResAddItem : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1051201)]
				eMsgID = 1051201,
			}
			[ProtoMember(1, IsRequired = true, Name=@"itemId", DataFormat = DataFormat.TwosComplement)]
			public int itemId { get; set; }
			[ProtoMember(2, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
			public int num { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
