using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResSetPetActive")]
		public class ResSetPetActive : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResSetPetActive, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2071101)]
				eMsgID = 2071101,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private bool _active;
			[ProtoMember(2, IsRequired = true, Name=@"active", DataFormat = DataFormat.Default)]
			public bool active
			{
				get { return _active; }
				set { _active = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResChangePetShape")]
		public class ResChangePetShape : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResChangePetShape, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2071102)]
				eMsgID = 2071102,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _shapeId;
			[ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = DataFormat.TwosComplement)]
			public int shapeId
			{
				get { return _shapeId; }
				set { _shapeId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResChangeMountShape")]
		public class ResChangeMountShape : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResChangeMountShape, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2071103)]
				eMsgID = 2071103,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _shapeId;
			[ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = DataFormat.TwosComplement)]
			public int shapeId
			{
				get { return _shapeId; }
				set { _shapeId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResSetMountState")]
		public class ResSetMountState : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResSetMountState, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2071104)]
				eMsgID = 2071104,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private bool _isOn;
			[ProtoMember(2, IsRequired = true, Name=@"isOn", DataFormat = DataFormat.Default)]
			public bool isOn
			{
				get { return _isOn; }
				set { _isOn = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResChangePetMountShape")]
		public class ResChangePetMountShape : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResChangePetMountShape, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 2071105)]
				eMsgID = 2071105,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private int _shapeId;
			[ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = DataFormat.TwosComplement)]
			public int shapeId
			{
				get { return _shapeId; }
				set { _shapeId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
