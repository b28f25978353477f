/*
 * Response contract that carries a repeated list of FriendData records under tag 1, with the
 * number 1241102 held in MsgID.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Message
{
	[Serializable, ProtoContract(Name="ResFriendsRecommended")]
	public class ResFriendsRecommended : IExtensible
	{
		/// <summary>
		/// The list is pre-created and has no setter. An empty list encodes to nothing, so decoding
		/// that yields an empty list, never null.
		/// </summary>
		private readonly List<FriendData> _recommends = new List<FriendData>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="recommends", DataFormat=DataFormat.Default)]
		public List<FriendData> recommends
		{
			get
			{
				return this._recommends;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241102)]
			eMsgID = 1241102
		}
	}
}
