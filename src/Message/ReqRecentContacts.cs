/*
 * Request contract whose only content is a repeated string field of contacts under tag 1, with the
 * message number 1242111 held in MsgID.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqRecentContacts")]
	public class ReqRecentContacts : IExtensible
	{
		/// <summary>
		/// Read-only and pre-created, so callers add entries instead of assigning a list. Each
		/// entry is written as its own tag-1 string, and duplicates are kept as they are.
		/// </summary>
		private readonly List<string> _contact = new List<string>();
		private IExtension extensionObject;
		[ProtoMember(1, Name="contact", DataFormat=DataFormat.Default)]
		public List<string> contact
		{
			get
			{
				return this._contact;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242111)]
			eMsgID = 1242111
		}
	}
}
