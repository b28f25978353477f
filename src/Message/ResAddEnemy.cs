/*
 * A response carrying one required FriendData value as a nested message, under the id from its
 * nested MsgID. ResEnemyStateChanged has the same shape but a different id.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResAddEnemy")]
		public class ResAddEnemy : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241120)]
				eMsgID = 1241120,
			}

			/// <summary>
			/// Has no initializer, so it is null until set or filled by deserialization.
			/// </summary>
			private FriendData _enemy;
			[ProtoMember(1, IsRequired = true, Name=@"enemy", DataFormat = DataFormat.Default)]
			public FriendData enemy
			{
				get { return _enemy; }
				set { _enemy = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
