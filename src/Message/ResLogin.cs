/*
 * The login response. It carries a required int result and a required int failure reason, plus
 * optional username and uid strings. Both ints are written even when zero. Each string is skipped
 * when it is empty, and a reader then gets "" for it instead of null.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResLogin")]
		public class ResLogin : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1001201)]
				eMsgID = 1001201,
			}

			/// <summary>
			/// Required, so a result of 0 is still sent as tag plus one byte. What each value means
			/// is decided by the receiver.
			/// </summary>
			private int _loginResult;
			[ProtoMember(1, IsRequired = true, Name=@"loginResult", DataFormat = DataFormat.TwosComplement)]
			public int loginResult
			{
				get { return _loginResult; }
				set { _loginResult = value; }
			}
			private int _failedReason;
			[ProtoMember(2, IsRequired = true, Name=@"failedReason", DataFormat = DataFormat.TwosComplement)]
			public int failedReason
			{
				get { return _failedReason; }
				set { _failedReason = value; }
			}
			/// <summary>
			/// The string.Empty initializer matches DefaultValue(""). An empty username is
			/// therefore left off the wire and comes back as "".
			/// </summary>
			private string _username = string.Empty;
			[ProtoMember(3, IsRequired = false, Name=@"username", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string username
			{
				get { return _username; }
				set { _username = value; }
			}
			/// <summary>
			/// Same omission rule as username: an empty uid is not written and reads back as "".
			/// </summary>
			private string _uid = string.Empty;
			[ProtoMember(4, IsRequired = false, Name=@"uid", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string uid
			{
				get { return _uid; }
				set { _uid = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
