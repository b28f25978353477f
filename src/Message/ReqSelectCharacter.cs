/*
 * A request naming one character by a required string id. Its type matches
 * KCharacterInfo.characterId, so an id from a ResCharacterList entry can be passed through as it
 * is.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqSelectCharacter")]
		public class ReqSelectCharacter : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002203)]
				eMsgID = 1002203,
			}

			
			/// <summary>
			/// No initializer, so it stays null until an id is assigned.
			/// </summary>
			private string _characterId;
			[ProtoMember(1, IsRequired = true, Name=@"characterId", DataFormat = DataFormat.Default)]
			public string characterId
			{
				get { return _characterId; }
				set { _characterId = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
