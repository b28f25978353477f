/*
 * Request contract with one role id string under tag 1, named friendRoleID, and the message number
 * 1242106 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqRemoveBlacklist")]
	public class ReqRemoveBlacklist : IExtensible
	{
		private string _friendRoleID;
		private IExtension extensionObject;
		/// <summary>
		/// The id is required, so protobuf-net writes it even when it is an empty string.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="friendRoleID", DataFormat=DataFormat.Default)]
		public string friendRoleID
		{
			get
			{
				return this._friendRoleID;
			}
			set
			{
				this._friendRoleID = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242106)]
			eMsgID = 1242106
		}
	}
}
