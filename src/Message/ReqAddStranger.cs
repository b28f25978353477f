/*
 * Request contract with a stranger's role id under tag 1 and a private-chat flag under tag 2. The
 * nested MsgID enum carries the number 1242110.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqAddStranger")]
	public class ReqAddStranger : IExtensible
	{
		private string _strangerRoleId;
		private bool _isPrivateChat;
		private IExtension extensionObject;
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
		/// <summary>
		/// The flag goes out as varint 0 or 1. Because IsRequired is set, false is written
		/// explicitly rather than being left out.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="isPrivateChat", DataFormat=DataFormat.Default)]
		public bool isPrivateChat
		{
			get
			{
				return this._isPrivateChat;
			}
			set
			{
				this._isPrivateChat = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242110)]
			eMsgID = 1242110
		}
	}
}
