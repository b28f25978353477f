/*
 * A reconnect request holding one required string token, identified by the id in its nested MsgID.
 * The token matches the reconnectToken carried by ResPlayerInfoToLua.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqReconnect")]
		public class ReqReconnect : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002205)]
				eMsgID = 1002205,
			}

			
			/// <summary>
			/// No initializer, so it is null until set.
			/// </summary>
			private string _token;
			[ProtoMember(1, IsRequired = true, Name=@"token", DataFormat = DataFormat.Default)]
			public string token
			{
				get { return _token; }
				set { _token = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
