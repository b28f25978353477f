/*
 * Request contract with one required string under tag 1, named friendRoleId, and the message
 * number 1242105 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqRemoveStranger")]
	public class ReqRemoveStranger : IExtensible
	{
		private string _friendRoleId;
		private IExtension extensionObject;
		/// <summary>
		/// The field keeps the friendRoleId name although the contract handles strangers. Renaming
		/// it is safe on the wire as long as tag 1 stays.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="friendRoleId", DataFormat=DataFormat.Default)]
		public string friendRoleId
		{
			get
			{
				return this._friendRoleId;
			}
			set
			{
				this._friendRoleId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242105)]
			eMsgID = 1242105
		}
	}
}
