/*
 * A response with no fields of its own. Its meaning comes only from the id in its nested MsgID.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResGiveGift")]
		public class ResGiveGift : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241115)]
				eMsgID = 1241115,
			}

			
			/// <summary>
			/// Unknown incoming fields are kept here even though the class declares none.
			/// </summary>
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
