/*
 * A response carrying one required int count under the id from its nested MsgID. The count is
 * always written, so a count of 0 still arrives explicitly.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ResGiveGiftTime")]
		public class ResGiveGiftTime : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1241118)]
				eMsgID = 1241118,
			}

			/// <summary>
			/// Sent as a varint. A negative count would take ten bytes on the wire.
			/// </summary>
			private int _flowerCount;
			[ProtoMember(1, IsRequired = true, Name=@"flowerCount", DataFormat = DataFormat.TwosComplement)]
			public int flowerCount
			{
				get { return _flowerCount; }
				set { _flowerCount = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
