/*
 * A request that carries a profession code and a name for a new character, both required. Its id
 * comes from the nested MsgID enum, like the other requests here.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqCreateCharacter")]
		public class ReqCreateCharacter : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002204)]
				eMsgID = 1002204,
			}

			
			/// <summary>
			/// Sent as a plain varint and written even when zero. A profession code of 0 still
			/// appears on the wire as a tag plus one byte.
			/// </summary>
			private int _prefession;
			[ProtoMember(1, IsRequired = true, Name=@"prefession", DataFormat = DataFormat.TwosComplement)]
			public int prefession
			{
				get { return _prefession; }
				set { _prefession = value; }
			}
			/// <summary>
			/// Has no initializer, so it is null until assigned.
			/// </summary>
			private string _characterName;
			[ProtoMember(2, IsRequired = true, Name=@"characterName", DataFormat = DataFormat.Default)]
			public string characterName
			{
				get { return _characterName; }
				set { _characterName = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
