/*
 * A response carrying a single required string role id under the id from its nested MsgID. It uses
 * the same field shape as ResRemoveEnemy.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResPrivateChat")]
		public class ResPrivateChat : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241112)]
				eMsgID = 1241112,
			}

			/// <summary>
			/// No initializer, so the value is null until set.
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
