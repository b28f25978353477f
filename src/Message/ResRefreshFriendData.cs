/*
 * Response contract that embeds one FriendData record under tag 1, with the number 1241103 held in
 * MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResRefreshFriendData")]
	public class ResRefreshFriendData : IExtensible
	{
		private FriendData _friendData;
		private IExtension extensionObject;
		/// <summary>
		/// The record arrives whole, so the reader gets every FriendData field, including ones that
		/// have not changed.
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
			[ProtoEnum(Name="eMsgID", Value=1241103)]
			eMsgID = 1241103
		}
	}
}
