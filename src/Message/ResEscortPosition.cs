/*
 * Response contract carrying a position as two floats, x under tag 1 and z under tag 2, plus a map
 * id under tag 3. The nested MsgID enum carries 1151106.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResEscortPosition")]
	public class ResEscortPosition : IExtensible
	{
		private float _x;
		private float _z;
		private int _mapId;
		private IExtension extensionObject;
		/// <summary>
		/// FixedSize writes each float as a four-byte little-endian value, whatever its magnitude.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="x", DataFormat=DataFormat.FixedSize)]
		public float x
		{
			get
			{
				return this._x;
			}
			set
			{
				this._x = value;
			}
		}
		/// <summary>
		/// No y coordinate is carried, so any height has to come from somewhere other than this
		/// message.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="z", DataFormat=DataFormat.FixedSize)]
		public float z
		{
			get
			{
				return this._z;
			}
			set
			{
				this._z = value;
			}
		}
		/// <summary>
		/// The map id uses a varint, unlike the fixed-width coordinates.
		/// </summary>
		[ProtoMember(3, IsRequired=true, Name="mapId", DataFormat=DataFormat.TwosComplement)]
		public int mapId
		{
			get
			{
				return this._mapId;
			}
			set
			{
				this._mapId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1151106)]
			eMsgID = 1151106
		}
	}
}
