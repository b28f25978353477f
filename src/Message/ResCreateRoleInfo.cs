/*
 * A response carrying two required strings, a time and a role id, under the id from its nested
 * MsgID. The time travels as text, so its format is set by whatever the sender writes.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResCreateRoleInfo")]
		public class ResCreateRoleInfo : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002132)]
				eMsgID = 1002132,
			}

			/// <summary>
			/// No initializer, so it is null until assigned.
			/// </summary>
			private string _time;
			[ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.Default)]
			public string time
			{
				get { return _time; }
				set { _time = value; }
			}
			/// <summary>
			/// Note the capital "ID", unlike the roleId fields in the other responses. The wire
			/// name here is "roleID".
			/// </summary>
			private string _roleID;
			[ProtoMember(2, IsRequired = true, Name=@"roleID", DataFormat = DataFormat.Default)]
			public string roleID
			{
				get { return _roleID; }
				set { _roleID = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
