/*
 * Response contract that embeds one FriendData record under tag 1 as a nested message, with the
 * number 1242109 held in MsgID.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ResAddBlacklist")]
	public class ResAddBlacklist : IExtensible
	{
		private FriendData _friendData;
		private IExtension extensionObject;
		/// <summary>
		/// This field is decoded as a complete FriendData, so a reader gets the full set of that
		/// record's fields, not just an id.
		/// </summary>
		[ProtoMember(1, IsRequired=true, Name="friendData", DataFormat=DataFormat.Default)]
		public FriendData friendData
		{
			get
			{
				return this._friendData;
			}
			set
			{
				this._friendData = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242109)]
			eMsgID = 1242109
		}
	}
}
