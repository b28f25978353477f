/*
 * Request contract with one required role id string under tag 1, and the message number 1242114
 * held in the nested MsgID enum.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqRemoveEnemy")]
	public class ReqRemoveEnemy : IExtensible
	{
		private string _roleId;
		private IExtension extensionObject;
		/// <summary>
		/// The encoding is the same as in the other single-id requests; only the MsgID value tells
		/// them apart.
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
			[ProtoEnum(Name="eMsgID", Value=1242114)]
			eMsgID = 1242114
		}
	}
}
