/*
 * Response contract with one required role id string under tag 1, spelled roleID, and the message
 * number 1241105 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResRemoveFriend")]
	public class ResRemoveFriend : IExtensible
	{
		private string _roleID;
		private IExtension extensionObject;
		/// <summary>
		/// Only the id travels, so no FriendData fields can be read from this message.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="roleID", DataFormat=DataFormat.Default)]
		public string roleID
		{
			get
			{
				return this._roleID;
			}
			set
			{
				this._roleID = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241105)]
			eMsgID = 1241105
		}
	}
}
