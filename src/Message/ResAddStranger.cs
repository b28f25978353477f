/*
 * Response contract that embeds one FriendData record, named stranger, under tag 1, with the
 * number 1241107 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResAddStranger")]
	public class ResAddStranger : IExtensible
	{
		private FriendData _stranger;
		private IExtension extensionObject;
		/// <summary>
		/// The record has the same shape as in the friend responses; only the field name and the
		/// message number differ.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="stranger", DataFormat=DataFormat.Default)]
		public FriendData stranger
		{
			get
			{
				return this._stranger;
			}
			set
			{
				this._stranger = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241107)]
			eMsgID = 1241107
		}
	}
}
