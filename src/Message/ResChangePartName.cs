/*
 * Defines the protobuf-net reply that pairs an integer entityId (tag 1) with a string partName
 * (tag 2). It adds the MsgID enum holding its id and an extension holder for fields the contract
 * does not know.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResChangePartName")]
		public class ResChangePartName : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResChangePartname, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1011127)]
				eMsgID = 1011127,
			}

			private int _entityId;
			[ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = DataFormat.TwosComplement)]
			public int entityId
			{
				get { return _entityId; }
				set { _entityId = value; }
			}
			private string _partName;
			/// <summary>
			/// The string is written length-prefixed as UTF-8 under key byte 0x12, which is tag 2
			/// with wire type 2.
			/// </summary>
			[ProtoMember(2, IsRequired = true, Name=@"partName", DataFormat = DataFormat.Default)]
			public string partName
			{
				get { return _partName; }
				set { _partName = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
