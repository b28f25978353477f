/*
 * A request with no fields of its own. It is told apart from other messages only by the id in its
 * nested MsgID enum.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqCharacterList")]
		public class ReqCharacterList : IExtensible
		{
			/// <summary>
			/// ProtoEnum pins the wire value to the same number as the C# constant.
			/// </summary>
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002202)]
				eMsgID = 1002202,
			}

			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
