/*
 * A response carrying a required string role id and a required int intimacy value, under the id
 * from its nested MsgID. Both fields are always written.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResChangeIntimacy")]
		public class ResChangeIntimacy : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241113)]
				eMsgID = 1241113,
			}

			private string _roleId;
			[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.Default)]
			public string roleId
			{
				get { return _roleId; }
				set { _roleId = value; }
			}
			/// <summary>
			/// Sent as a plain varint even when 0. A negative value would cost ten bytes.
			/// </summary>
			private int _intimacy;
			[ProtoMember(2, IsRequired = true, Name=@"intimacy", DataFormat = DataFormat.TwosComplement)]
			public int intimacy
			{
				get { return _intimacy; }
				set { _intimacy = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
