/*
 * Defines the protobuf-net contract for one role's entry, which the response messages embed either
 * singly or in lists. Each public property wraps a private field and carries a fixed field number
 * from 1 to 11. Encoding and decoding match fields by those numbers, not by property names or
 * declaration order. Fields the contract does not know are kept in the extension object, so they
 * survive a decode followed by a re-encode.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="FriendData")]
	public class FriendData : IExtensible
	{
		private string _roleId;
		private string _roleName;
		private int _onlineState;
		private int _profession;
		private string _offlineTime;
		private int _transLevel;
		private int _level;
		private int _intimacy;
		private int _vip;
		private int _photoFram;
		private bool _isMarry;
		private IExtension extensionObject;
		/// <summary>
		/// Tag 1 is written as a length-delimited UTF-8 string. IsRequired makes protobuf-net write
		/// the field even when it holds its default value.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="roleId", DataFormat=DataFormat.Default)]
		public string roleId
		{
			get
			{
				return this._roleId;
			}
			set
			{
				this._roleId = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="roleName", DataFormat=DataFormat.Default)]
		public string roleName
		{
			get
			{
				return this._roleName;
			}
			set
			{
				this._roleName = value;
			}
		}
		/// <summary>
		/// TwosComplement encodes the int as a plain varint. A value such as 1 takes one byte, but
		/// any negative value takes ten bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=true, Name="onlineState", DataFormat=DataFormat.TwosComplement)]
		public int onlineState
		{
			get
			{
				return this._onlineState;
			}
			set
			{
				this._onlineState = value;
			}
		}
		[ProtoMember(4, IsRequired=true, Name="profession", DataFormat=DataFormat.TwosComplement)]
		public int profession
		{
			get
			{
				return this._profession;
			}
			set
			{
				this._profession = value;
			}
		}
		/// <summary>
		/// The offline time travels as a string rather than a number, so its format is whatever the
		/// sender writes into it.
		/// </summary>
		[ProtoMember(5, IsRequired=true, Name="offlineTime", DataFormat=DataFormat.Default)]
		public string offlineTime
		{
			get
			{
				return this._offlineTime;
			}
			set
			{
				this._offlineTime = value;
			}
		}
		[ProtoMember(6, IsRequired=true, Name="transLevel", DataFormat=DataFormat.TwosComplement)]
		public int transLevel
		{
			get
			{
				return this._transLevel;
			}
			set
			{
				this._transLevel = value;
			}
		}
		[ProtoMember(7, IsRequired=true, Name="level", DataFormat=DataFormat.TwosComplement)]
		public int level
		{
			get
			{
				return this._level;
			}
			set
			{
				this._level = value;
			}
		}
		[ProtoMember(8, IsRequired=true, Name="intimacy", DataFormat=DataFormat.TwosComplement)]
		public int intimacy
		{
			get
			{
				return this._intimacy;
			}
			set
			{
				this._intimacy = value;
			}
		}
		[ProtoMember(9, IsRequired=true, Name="vip", DataFormat=DataFormat.TwosComplement)]
		public int vip
		{
			get
			{
				return this._vip;
			}
			set
			{
				this._vip = value;
			}
		}
		/// <summary>
		/// Keep tag 10 when renaming this property, because the wire format identifies the field by
		/// its number and not by the name photoFram.
		/// </summary>
		[ProtoMember(10, IsRequired=true, Name="photoFram", DataFormat=DataFormat.TwosComplement)]
		public int photoFram
		{
			get
			{
				return this._photoFram;
			}
			set
			{
				this._photoFram = value;
			}
		}
		/// <summary>
		/// With the Default format, a bool is encoded as a varint 0 or 1, and IsRequired means
		/// false is still written.
		/// </summary>
		[ProtoMember(11, IsRequired=true, Name="isMarry", DataFormat=DataFormat.Default)]
		public bool isMarry
		{
			get
			{
				return this._isMarry;
			}
			set
			{
				this._isMarry = value;
			}
		}
		/// <summary>
		/// Gives protobuf-net the per-instance store for unknown fields. When createIfMissing is
		/// false, the store can come back null until one has been created.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
	}
}
