/*
 * A request with the id from its nested MsgID and one required string field. The field carries its
 * arguments as a single free-form text.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqGM")]
		public class ReqGM : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 9992201)]
				eMsgID = 9992201,
			}

			
			/// <summary>
			/// No initializer, so the value is null until set. Any splitting of the text into parts
			/// is left to the receiver.
			/// </summary>
			private string _args;
			[ProtoMember(1, IsRequired = true, Name=@"args", DataFormat = DataFormat.Default)]
			public string args
			{
				get { return _args; }
				set { _args = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
