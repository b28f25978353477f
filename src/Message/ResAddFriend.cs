/*
 * Response contract that embeds one FriendData record under tag 1 as a nested message, with the
 * number 1241104 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResAddFriend")]
	public class ResAddFriend : IExtensible
	{
		private FriendData _friendData;
		private IExtension extensionObject;
		/// <summary>
		/// Before the setter is called, the field is null, which leaves this required member with
		/// no record to write.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="friendData", DataFormat=DataFormat.Default)]
		public FriendData friendData
		{
			get
			{
				return this._friendData;
			}
			set
			{
				this._friendData = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241104)]
			eMsgID = 1241104
		}
	}
}
