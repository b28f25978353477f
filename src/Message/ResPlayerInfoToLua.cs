/*
 * A response carrying two required strings, a reconnect token and a data payload, under the id
 * from its nested MsgID. The token is the kind of value later sent back in ReqReconnect.token.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResPlayerInfoToLua")]
		public class ResPlayerInfoToLua : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1001208)]
				eMsgID = 1001208,
			}

			/// <summary>
			/// No initializer, so it is null until assigned.
			/// </summary>
			private string _reconnectToken;
			[ProtoMember(1, IsRequired = true, Name=@"reconnectToken", DataFormat = DataFormat.Default)]
			public string reconnectToken
			{
				get { return _reconnectToken; }
				set { _reconnectToken = value; }
			}
			/// <summary>
			/// Travels as one opaque string. Any structure inside it is parsed by the receiver, not
			/// by this contract.
			/// </summary>
			private string _data;
			[ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
			public string data
			{
				get { return _data; }
				set { _data = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
