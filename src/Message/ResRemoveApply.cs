/*
 * Response contract with one required role id string under tag 1, named applyRoleId, and the
 * message number 1241110 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResRemoveApply")]
	public class ResRemoveApply : IExtensible
	{
		private string _applyRoleId;
		private IExtension extensionObject;
		/// <summary>
		/// Only the id is sent, so the reader must match it against data it already holds.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="applyRoleId", DataFormat=DataFormat.Default)]
		public string applyRoleId
		{
			get
			{
				return this._applyRoleId;
			}
			set
			{
				this._applyRoleId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241110)]
			eMsgID = 1241110
		}
	}
}
