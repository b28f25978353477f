/*
 * Response contract with one required string under tag 1, named blacklistId, and the message
 * number 1241108 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResRemoveBlacklist")]
	public class ResRemoveBlacklist : IExtensible
	{
		private string _blacklistId;
		private IExtension extensionObject;
		/// <summary>
		/// This field carries an id string, not a FriendData record, unlike the matching add
		/// response.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="blacklistId", DataFormat=DataFormat.Default)]
		public string blacklistId
		{
			get
			{
				return this._blacklistId;
			}
			set
			{
				this._blacklistId = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241108)]
			eMsgID = 1241108
		}
	}
}
