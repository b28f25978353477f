/*
 * A response carrying one required int flag under the id from its nested MsgID. The flag is always
 * written, even when its value is 0.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResReconnectFailed")]
		public class ResReconnectFailed : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1001209)]
				eMsgID = 1001209,
			}

			private int _continue;
			/// <summary>
			/// The @ prefix lets the C# keyword continue serve as the property name. The wire name
			/// stays "continue".
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"continue", DataFormat = DataFormat.TwosComplement)]
			public int @continue
			{
				get { return _continue; }
				set { _continue = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
