/*
 * Request contract holding one role id string under tag 1, with the message number 1242102 held in
 * the nested MsgID enum.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqApplyAddFriend")]
	public class ReqApplyAddFriend : IExtensible
	{
		private string _roleID;
		private IExtension extensionObject;
		/// <summary>
		/// Here the name is spelled roleID, unlike roleId in FriendData. Only the tag number has to
		/// match on the wire, not the spelling.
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
			[ProtoEnum(Name="eMsgID", Value=1242102)]
			eMsgID = 1242102
		}
	}
}
