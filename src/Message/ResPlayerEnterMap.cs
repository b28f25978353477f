using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// The local role enters a map. direction may be left out.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResPlayerEnterMap")]
		public class ResPlayerEnterMap : IExtensible
		{
			// No id for this message in the code: it is EEventID.PLAYER_ENTER_MAP, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1011102)]
				eMsgID = 1011102,
			}

			private int _mapId;
			[ProtoMember(1, IsRequired = true, Name=@"mapId", DataFormat = DataFormat.TwosComplement)]
			public int mapId
			{
				get { return _mapId; }
				set { _mapId = value; }
			}
			private KVector3 _position;
			[ProtoMember(2, IsRequired = true, Name=@"position", DataFormat = DataFormat.Default)]
			public KVector3 position
			{
				get { return _position; }
				set { _position = value; }
			}
			private int _entityId;
			[ProtoMember(3, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private KVector3 _direction = null;
			[ProtoMember(4, IsRequired = false, Name=@"direction", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(null)]
			public KVector3 direction
			{
				get { return _direction; }
				set { _direction = value; }
			}
			private int _lineId;
			[ProtoMember(5, IsRequired = true, Name=@"lineId", DataFormat = DataFormat.TwosComplement)]
			public int lineId
			{
				get { return _lineId; }
				set { _lineId = value; }
			}
			private int _worldServeId;
			[ProtoMember(6, IsRequired = true, Name=@"worldServeId", DataFormat = DataFormat.TwosComplement)]
			public int worldServeId
			{
				get { return _worldServeId; }
				set { _worldServeId = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
