/*
 * Request contract that names a target role id (tag 1), an item id (tag 2) and a count (tag 3).
 * All three fields are marked required, and the nested MsgID enum carries 1242113.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqGiveGift")]
	public class ReqGiveGift : IExtensible
	{
		private string _roleId;
		private int _itemId;
		private int _itemnum;
		private IExtension extensionObject;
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
		[ProtoMember(2, IsRequired=true, Name="itemId", DataFormat=DataFormat.TwosComplement)]
		public int itemId
		{
			get
			{
				return this._itemId;
			}
			set
			{
				this._itemId = value;
			}
		}
		/// <summary>
		/// Nothing here checks the range of the count. Zero is still written because the field is
		/// required, and a negative count is encoded as a ten-byte varint.
		/// </summary>
		[ProtoMember(3, IsRequired=true, Name="itemnum", DataFormat=DataFormat.TwosComplement)]
		public int itemnum
		{
			get
			{
				return this._itemnum;
			}
			set
			{
				this._itemnum = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242113)]
			eMsgID = 1242113
		}
	}
}
