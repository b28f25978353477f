/*
 * A response carrying a single required string role id under the id from its nested MsgID. It
 * matches the layout of ResPrivateChat except for that id.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResRemoveEnemy")]
		public class ResRemoveEnemy : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241119)]
				eMsgID = 1241119,
			}

			/// <summary>
			/// No initializer, so it is null until assigned.
			/// </summary>
			private string _roleId;
			[ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = DataFormat.Default)]
			public string roleId
			{
				get { return _roleId; }
				set { _roleId = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
