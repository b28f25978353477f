/*
 * Response contract with one required string under tag 1, named strangerRoleId, and the message
 * number 1241111 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResRemoveStranger")]
	public class ResRemoveStranger : IExtensible
	{
		private string _strangerRoleId;
		private IExtension extensionObject;
		/// <summary>
		/// Here only an id comes back, whereas the add response for strangers carries a full
		/// FriendData record.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="strangerRoleId", DataFormat=DataFormat.Default)]
		public string strangerRoleId
		{
			get
			{
				return this._strangerRoleId;
			}
			set
			{
				this._strangerRoleId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241111)]
			eMsgID = 1241111
		}
	}
}
