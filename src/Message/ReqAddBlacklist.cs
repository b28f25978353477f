/*
 * Request contract holding a single role id string under tag 1, serialized by protobuf-net. The
 * nested MsgID enum ties the number 1242107 to this type.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqAddBlacklist")]
	public class ReqAddBlacklist : IExtensible
	{
		private string _roleId;
		private IExtension extensionObject;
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
		/// <summary>
		/// This single-member enum exists only to hold the numeric message id, so it names no
		/// states.
		/// </summary>
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242107)]
			eMsgID = 1242107
		}
	}
}
