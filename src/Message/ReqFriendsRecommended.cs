/*
 * Request contract with no fields at all. Its encoded body is empty unless extension data was
 * kept, so the number 1242101 in MsgID is its only content.
 */
using ProtoBuf;
using System;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqFriendsRecommended")]
	public class ReqFriendsRecommended : IExtensible
	{
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242101)]
			eMsgID = 1242101
		}
	}
}
