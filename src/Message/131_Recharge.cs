using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqCheckRecharge")]
		public class ReqCheckRecharge : IExtensible
		{
			// Sent as 1312207 by RechargeService.ReqCheckRecharge.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1312207)]
				eMsgID = 1312207,
			}

			private int _payId;
			[ProtoMember(1, IsRequired = true, Name=@"payId", DataFormat = DataFormat.TwosComplement)]
			public int payId
			{
				get { return _payId; }
				set { _payId = value; }
			}
			private string _data;
			[ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
			public string data
			{
				get { return _data; }
				set { _data = value; }
			}
			private string _param;
			[ProtoMember(3, IsRequired = true, Name=@"param", DataFormat = DataFormat.Default)]
			public string param
			{
				get { return _param; }
				set { _param = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// result "ok" means the purchase is confirmed; param is then a JSON object with the purchase.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResCheckRecharge")]
		public class ResCheckRecharge : IExtensible
		{
			// No id for this message in the code: it is EEventID.RECHARGE_EVENT, the value chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1311107)]
				eMsgID = 1311107,
			}

			private string _result;
			[ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = DataFormat.Default)]
			public string result
			{
				get { return _result; }
				set { _result = value; }
			}
			private string _param;
			[ProtoMember(2, IsRequired = true, Name=@"param", DataFormat = DataFormat.Default)]
			public string param
			{
				get { return _param; }
				set { _param = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
