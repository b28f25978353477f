/*
 * Response contract that embeds one FriendData record under tag 1 as a nested message, with the
 * number 1241106 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResAddApplyFriend")]
	public class ResAddApplyFriend : IExtensible
	{
		private FriendData _applyInfo;
		private IExtension extensionObject;
		/// <summary>
		/// The nested FriendData is encoded as a length-delimited block, and its own tags 1 to 11
		/// are decoded inside that block.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="applyInfo", DataFormat=DataFormat.Default)]
		public FriendData applyInfo
		{
			get
			{
				return this._applyInfo;
			}
			set
			{
				this._applyInfo = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241106)]
			eMsgID = 1241106
		}
	}
}
