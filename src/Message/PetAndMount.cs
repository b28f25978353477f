using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// No id: CPetAndMountService listens for its own local events, not for a message id.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResSetPetActive")]
		public class ResSetPetActive : IExtensible
		{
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

		/// <summary>
		/// No id: CPetAndMountService listens for its own local events, not for a message id.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResChangePetShape")]
		public class ResChangePetShape : IExtensible
		{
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

		/// <summary>
		/// No id: CPetAndMountService listens for its own local events, not for a message id.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResChangeMountShape")]
		public class ResChangeMountShape : IExtensible
		{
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

		/// <summary>
		/// No id: CPetAndMountService listens for its own local events, not for a message id.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResSetMountState")]
		public class ResSetMountState : IExtensible
		{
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

		/// <summary>
		/// No id: CPetAndMountService listens for its own local events, not for a message id.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResChangePetMountShape")]
		public class ResChangePetMountShape : IExtensible
		{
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
