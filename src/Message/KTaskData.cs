using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// Task data nested in ResTaskInfo, which is routed to Lua: the task and its kind (EAITask). No C#
		/// code reads them; the extension object keeps whatever else the server sends when it is read and
		/// written again.
		/// </summary>
		[Serializable, ProtoContract(Name=@"KTaskData")]
		public class KTaskData : IExtensible
		{
			[ProtoMember(1, IsRequired = true, Name=@"taskId", DataFormat = DataFormat.TwosComplement)]
			public int taskId { get; set; }
			[ProtoMember(2, IsRequired = true, Name=@"taskType", DataFormat = DataFormat.TwosComplement)]
			public int taskType { get; set; }
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
