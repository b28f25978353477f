/*
 * The login request. The first five fields are required: a user name, server and platform ids, an
 * int login time and a login key. Fields 6 to 17 are optional device and client details, and each
 * one is dropped from the wire whenever it equals its default. Because every optional field starts
 * at that same default, a reader that gets no value for one sees "" or 0 rather than null. The
 * nested MsgID supplies the message id.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqLogin")]
		public class ReqLogin : IExtensible
		{
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1002201)]
				eMsgID = 1002201,
			}

			/// <summary>
			/// Required strings without initializers, such as this one and LoginKey, are null until
			/// assigned, unlike the optional strings further down.
			/// </summary>
			private string _UserName;
			[ProtoMember(1, IsRequired = true, Name=@"UserName", DataFormat = DataFormat.Default)]
			public string UserName
			{
				get { return _UserName; }
				set { _UserName = value; }
			}
			private int _ServerId;
			[ProtoMember(2, IsRequired = true, Name=@"ServerId", DataFormat = DataFormat.TwosComplement)]
			public int ServerId
			{
				get { return _ServerId; }
				set { _ServerId = value; }
			}
			private int _PlatformId;
			[ProtoMember(3, IsRequired = true, Name=@"PlatformId", DataFormat = DataFormat.TwosComplement)]
			public int PlatformId
			{
				get { return _PlatformId; }
				set { _PlatformId = value; }
			}
			/// <summary>
			/// Held as a 32-bit int and sent as a varint. A negative value would take ten bytes on
			/// the wire.
			/// </summary>
			private int _LoginTime;
			[ProtoMember(4, IsRequired = true, Name=@"LoginTime", DataFormat = DataFormat.TwosComplement)]
			public int LoginTime
			{
				get { return _LoginTime; }
				set { _LoginTime = value; }
			}
			private string _LoginKey;
			[ProtoMember(5, IsRequired = true, Name=@"LoginKey", DataFormat = DataFormat.Default)]
			public string LoginKey
			{
				get { return _LoginKey; }
				set { _LoginKey = value; }
			}
			/// <summary>
			/// Each optional string from here on pairs a string.Empty initializer with
			/// DefaultValue(""). For example, a DeviceType of "" is not written at all, and reading
			/// a message without field 6 leaves it "".
			/// </summary>
			private string _DeviceType = string.Empty;
			[ProtoMember(6, IsRequired = false, Name=@"DeviceType", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string DeviceType
			{
				get { return _DeviceType; }
				set { _DeviceType = value; }
			}
			private string _ActiveCode = string.Empty;
			[ProtoMember(7, IsRequired = false, Name=@"ActiveCode", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string ActiveCode
			{
				get { return _ActiveCode; }
				set { _ActiveCode = value; }
			}
			private string _MobileBrand = string.Empty;
			[ProtoMember(8, IsRequired = false, Name=@"MobileBrand", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string MobileBrand
			{
				get { return _MobileBrand; }
				set { _MobileBrand = value; }
			}
			private string _MobileModel = string.Empty;
			[ProtoMember(9, IsRequired = false, Name=@"MobileModel", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string MobileModel
			{
				get { return _MobileModel; }
				set { _MobileModel = value; }
			}
			private string _IOS = string.Empty;
			[ProtoMember(10, IsRequired = false, Name=@"IOS", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string IOS
			{
				get { return _IOS; }
				set { _IOS = value; }
			}
			private string _UUID = string.Empty;
			[ProtoMember(11, IsRequired = false, Name=@"UUID", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string UUID
			{
				get { return _UUID; }
				set { _UUID = value; }
			}
			/// <summary>
			/// The initializer equals DefaultValue(default(int)), so a ScreenW of 0 is never sent.
			/// A reader then gets 0 either way, which means 0 cannot be told apart from "not
			/// reported".
			/// </summary>
			private int _ScreenW = default(int);
			[ProtoMember(12, IsRequired = false, Name=@"ScreenW", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int ScreenW
			{
				get { return _ScreenW; }
				set { _ScreenW = value; }
			}
			/// <summary>
			/// Same rule as ScreenW: 0 is omitted on write and restored as 0 on read.
			/// </summary>
			private int _ScreenH = default(int);
			[ProtoMember(13, IsRequired = false, Name=@"ScreenH", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int ScreenH
			{
				get { return _ScreenH; }
				set { _ScreenH = value; }
			}
			/// <summary>
			/// Kept as a string rather than a number, so any unit or format is whatever the sender
			/// puts in the text.
			/// </summary>
			private string _CpuFrequency = string.Empty;
			[ProtoMember(14, IsRequired = false, Name=@"CpuFrequency", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string CpuFrequency
			{
				get { return _CpuFrequency; }
				set { _CpuFrequency = value; }
			}
			private string _CpuType = string.Empty;
			[ProtoMember(15, IsRequired = false, Name=@"CpuType", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string CpuType
			{
				get { return _CpuType; }
				set { _CpuType = value; }
			}
			private string _config = string.Empty;
			[ProtoMember(16, IsRequired = false, Name=@"config", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string config
			{
				get { return _config; }
				set { _config = value; }
			}
			/// <summary>
			/// Field 17 is the highest tag in this contract. A new optional field needs a tag not
			/// used by any field above.
			/// </summary>
			private string _whiteListKey = string.Empty;
			[ProtoMember(17, IsRequired = false, Name=@"whiteListKey", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string whiteListKey
			{
				get { return _whiteListKey; }
				set { _whiteListKey = value; }
			}
			/// <summary>
			/// Keeps fields this class does not declare, so data from a newer contract is kept and
			/// written back unchanged.
			/// </summary>
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
