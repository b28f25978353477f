/*
 * Response contract that holds five separate lists of FriendData under tags 1 to 5. Each list is
 * read-only and created up front. None of the lists is marked required, so an empty list adds no
 * bytes. The nested MsgID enum carries 1241101.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Message
{
	[Serializable, ProtoContract(Name="ResFriendList")]
	public class ResFriendList : IExtensible
	{
		/// <summary>
		/// protobuf-net appends decoded entries to these existing lists. Decoding into an instance
		/// that already holds entries therefore adds to them rather than replacing them.
		/// </summary>
		private readonly List<FriendData> _friendList = new List<FriendData>();
		private readonly List<FriendData> _strangerList = new List<FriendData>();
		private readonly List<FriendData> _applyList = new List<FriendData>();
		private readonly List<FriendData> _blackList = new List<FriendData>();
		private readonly List<FriendData> _enemyList = new List<FriendData>();
		private IExtension extensionObject;
		/// <summary>
		/// Each entry is written as its own tag-1 nested FriendData, so the order within a list is
		/// kept on the wire.
		/// </summary>
		[ProtoMember(1, Name="friendList", DataFormat=DataFormat.Default)]
		public List<FriendData> friendList
		{
			get
			{
				return this._friendList;
			}
		}
		[ProtoMember(2, Name="strangerList", DataFormat=DataFormat.Default)]
		public List<FriendData> strangerList
		{
			get
			{
				return this._strangerList;
			}
		}
		[ProtoMember(3, Name="applyList", DataFormat=DataFormat.Default)]
		public List<FriendData> applyList
		{
			get
			{
				return this._applyList;
			}
		}
		[ProtoMember(4, Name="blackList", DataFormat=DataFormat.Default)]
		public List<FriendData> blackList
		{
			get
			{
				return this._blackList;
			}
		}
		[ProtoMember(5, Name="enemyList", DataFormat=DataFormat.Default)]
		public List<FriendData> enemyList
		{
			get
			{
				return this._enemyList;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1241101)]
			eMsgID = 1241101
		}
	}
}
