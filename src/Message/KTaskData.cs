using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// Task data nested in ResTaskInfo, which is routed to Lua. No C# code reads its fields, so none
		/// are declared; the extension object keeps whatever the server sends when it is read and written
		/// again.
		/// </summary>
		[Serializable, ProtoContract(Name=@"KTaskData")]
		public class KTaskData : IExtensible
		{
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
