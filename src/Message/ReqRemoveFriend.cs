/*
 * Request contract with one required role id string under tag 1, and the message number 1242108
 * held in the nested MsgID enum.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqRemoveFriend")]
	public class ReqRemoveFriend : IExtensible
	{
		private string _roleId;
		private IExtension extensionObject;
		/// <summary>
		/// The bytes are laid out like the other single-id requests, so the message number is what
		/// tells this request apart.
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
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242108)]
			eMsgID = 1242108
		}
	}
}
