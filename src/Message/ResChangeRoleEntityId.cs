/*
 * Response contract pairing two int ids: roleEntityId under tag 1 and entityId under tag 2. Both
 * fields are required, and the nested MsgID enum carries 1151105.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResChangeRoleEntityId")]
	public class ResChangeRoleEntityId : IExtensible
	{
		private int _roleEntityId;
		private int _entityId;
		private IExtension extensionObject;
		/// <summary>
		/// Both ints are plain varints. Non-negative ids below 128 take a single byte, and negative
		/// ids take ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="roleEntityId", DataFormat=DataFormat.TwosComplement)]
		public int roleEntityId
		{
			get
			{
				return this._roleEntityId;
			}
			set
			{
				this._roleEntityId = value;
			}
		}
		[ProtoMember(2, IsRequired=true, Name="entityId", DataFormat=DataFormat.TwosComplement)]
		public int entityId
		{
			get
			{
				return this._entityId;
			}
			set
			{
				this._entityId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1151105)]
			eMsgID = 1151105
		}
	}
}
