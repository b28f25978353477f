/*
 * Defines the character list response and its per-character entry. ResCharacterList holds a
 * repeated list of KCharacterInfo messages. Each entry has five required scalar fields and a
 * repeated list of equipment ids. Both lists are readonly and exposed only through getters, so
 * protobuf-net fills the existing list during deserialization instead of replacing it.
 */
using System;
using ProtoBuf;
using System.Collections.Generic;
namespace Message
{
		/// <summary>
		/// One character entry: a string id, an int profession, a name, a level and a current city
		/// id, all required, plus the equipment id list.
		/// </summary>
		[Serializable, ProtoContract(Name=@"KCharacterInfo")]
		public class KCharacterInfo : IExtensible
		{
			
			private string _characterId;
			[ProtoMember(1, IsRequired = true, Name=@"characterId", DataFormat = DataFormat.Default)]
			public string characterId
			{
				get { return _characterId; }
				set { _characterId = value; }
			}
			private int _characterPrefession;
			[ProtoMember(2, IsRequired = true, Name=@"characterPrefession", DataFormat = DataFormat.TwosComplement)]
			public int characterPrefession
			{
				get { return _characterPrefession; }
				set { _characterPrefession = value; }
			}
			private string _characterName;
			[ProtoMember(3, IsRequired = true, Name=@"characterName", DataFormat = DataFormat.Default)]
			public string characterName
			{
				get { return _characterName; }
				set { _characterName = value; }
			}
			private int _characterLevel;
			[ProtoMember(4, IsRequired = true, Name=@"characterLevel", DataFormat = DataFormat.TwosComplement)]
			public int characterLevel
			{
				get { return _characterLevel; }
				set { _characterLevel = value; }
			}
			private int _curMainCityId;
			[ProtoMember(5, IsRequired = true, Name=@"curMainCityId", DataFormat = DataFormat.TwosComplement)]
			public int curMainCityId
			{
				get { return _curMainCityId; }
				set { _curMainCityId = value; }
			}
			/// <summary>
			/// A repeated int field without IsPacked, so each element is written with its own tag.
			/// For example, ids 3, 3 and 7 take three tag-value pairs, and the duplicate 3 is kept
			/// in order. An empty list writes nothing, and reading then leaves the list empty,
			/// never null.
			/// </summary>
			private readonly List<int> _equipsId = new List<int>();
			/// <summary>
			/// No IsRequired here, because a repeated field has no required form.
			/// </summary>
			[ProtoMember(6, Name=@"equipsId", DataFormat = DataFormat.TwosComplement)]
			public List<int> equipsId
			{
				get { return _equipsId; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
		
		/// <summary>
		/// The response listing a user's characters, identified by the id in the nested MsgID.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResCharacterList")]
		public class ResCharacterList : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1001202)]
				eMsgID = 1001202,
			}

			/// <summary>
			/// Each element is written as its own length-delimited KCharacterInfo message. No
			/// characters means nothing is written for field 1, and a reader gets an empty list.
			/// </summary>
			private readonly List<KCharacterInfo> _characters = new List<KCharacterInfo>();
			[ProtoMember(1, Name=@"characters", DataFormat = DataFormat.Default)]
			public List<KCharacterInfo> characters
			{
				get { return _characters; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
