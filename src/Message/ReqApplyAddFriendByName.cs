/*
 * Request contract carrying a role name instead of an id, with the message number 1242103 held in
 * the nested MsgID enum.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqApplyAddFriendByName")]
	public class ReqApplyAddFriendByName : IExtensible
	{
		private string _roleName;
		private IExtension extensionObject;
		/// <summary>
		/// The name uses tag 2 and this contract defines no tag 1. Any encoder for this message
		/// must put the name under field 2.
		/// </summary>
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
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242103)]
			eMsgID = 1242103
		}
	}
}
