/*
 * Request contract carrying a list of role ids plus one boolean. The boolean decides how the whole
 * list is handled. The nested MsgID enum carries 1242104.
 */
using ProtoBuf;
using System;
using System.Collections.Generic;
namespace Message
{
	[Serializable, ProtoContract(Name="ReqHandleApply")]
	public class ReqHandleApply : IExtensible
	{
		/// <summary>
		/// The list is created once and has no setter. protobuf-net fills it by adding to this
		/// instance, so it is never null. An empty list writes nothing for tag 1.
		/// </summary>
		private readonly List<string> _roleIds = new List<string>();
		private bool _isApply;
		private IExtension extensionObject;
		[ProtoMember(1, Name="roleIds", DataFormat=DataFormat.Default)]
		public List<string> roleIds
		{
			get
			{
				return this._roleIds;
			}
		}
		/// <summary>
		/// This single flag applies to every id in the list, so ids needing different handling must
		/// go in separate messages.
		/// </summary>
		[ProtoMember(2, IsRequired=true, Name="isApply", DataFormat=DataFormat.Default)]
		public bool isApply
		{
			get
			{
				return this._isApply;
			}
			set
			{
				this._isApply = value;
			}
		}
		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
		{
			return Extensible.GetExtensionObject(ref this.extensionObject, createIfMissing);
		}
		[ProtoContract(Name="MsgID")]
		public enum MsgID
		{
			[ProtoEnum(Name="eMsgID", Value=1242104)]
			eMsgID = 1242104
		}
	}
}
