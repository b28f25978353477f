using System;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// New amount of one currency of the local role; Currency is a CRole.EToken value.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResCurrencyChanged")]
		public class ResCurrencyChanged : IExtensible
		{
			// No id for this message in the code: it is EEventID.ResCurrencyChanged_Change, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1051101)]
				eMsgID = 1051101,
			}

			private int _Currency;
			[ProtoMember(1, IsRequired = true, Name=@"Currency", DataFormat = DataFormat.TwosComplement)]
			public int Currency
			{
				get { return _Currency; }
				set { _Currency = value; }
			}
			private long _value;
			[ProtoMember(2, IsRequired = true, Name=@"value", DataFormat = DataFormat.TwosComplement)]
			public long value
			{
				get { return _value; }
				set { _value = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
