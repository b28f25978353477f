using System;
using System.Collections.Generic;
using ProtoBuf;
namespace Message
{
		/// <summary>
		/// One chat line, nested in the chat messages. channel is an EChannelType value and msgType
		/// an EChatMsgType value.
		/// </summary>
		[Serializable, ProtoContract(Name=@"KChatData")]
		public class KChatData : IExtensible
		{
			private string _senderId = string.Empty;
			[ProtoMember(1, IsRequired = false, Name=@"senderId", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string senderId
			{
				get { return _senderId; }
				set { _senderId = value; }
			}
			private string _name = string.Empty;
			[ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string name
			{
				get { return _name; }
				set { _name = value; }
			}
			private int _occupation = default(int);
			[ProtoMember(3, IsRequired = false, Name=@"occupation", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int occupation
			{
				get { return _occupation; }
				set { _occupation = value; }
			}
			private int _vipLevel = default(int);
			[ProtoMember(4, IsRequired = false, Name=@"vipLevel", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int vipLevel
			{
				get { return _vipLevel; }
				set { _vipLevel = value; }
			}
			private int _level = default(int);
			[ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int level
			{
				get { return _level; }
				set { _level = value; }
			}
			private int _fashionType = default(int);
			[ProtoMember(6, IsRequired = false, Name=@"fashionType", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int fashionType
			{
				get { return _fashionType; }
				set { _fashionType = value; }
			}
			private int _IconType = default(int);
			[ProtoMember(7, IsRequired = false, Name=@"IconType", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int IconType
			{
				get { return _IconType; }
				set { _IconType = value; }
			}
			private int _revinLv = default(int);
			[ProtoMember(8, IsRequired = false, Name=@"revinLv", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int revinLv
			{
				get { return _revinLv; }
				set { _revinLv = value; }
			}
			private int _guildJob = default(int);
			[ProtoMember(9, IsRequired = false, Name=@"guildJob", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int guildJob
			{
				get { return _guildJob; }
				set { _guildJob = value; }
			}
			private int _channel = default(int);
			[ProtoMember(10, IsRequired = false, Name=@"channel", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int channel
			{
				get { return _channel; }
				set { _channel = value; }
			}
			private int _msgType = default(int);
			[ProtoMember(11, IsRequired = false, Name=@"msgType", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int msgType
			{
				get { return _msgType; }
				set { _msgType = value; }
			}
			private string _strContent = string.Empty;
			[ProtoMember(12, IsRequired = false, Name=@"strContent", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string strContent
			{
				get { return _strContent; }
				set { _strContent = value; }
			}
			private string _strMarqueeContent = string.Empty;
			[ProtoMember(13, IsRequired = false, Name=@"strMarqueeContent", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string strMarqueeContent
			{
				get { return _strMarqueeContent; }
				set { _strMarqueeContent = value; }
			}
			private byte[] _bytesContent = null;
			[ProtoMember(14, IsRequired = false, Name=@"bytesContent", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(null)]
			public byte[] bytesContent
			{
				get { return _bytesContent; }
				set { _bytesContent = value; }
			}
			private string _receiverId = string.Empty;
			[ProtoMember(15, IsRequired = false, Name=@"receiverId", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string receiverId
			{
				get { return _receiverId; }
				set { _receiverId = value; }
			}
			private string _receiverName = string.Empty;
			[ProtoMember(16, IsRequired = false, Name=@"receiverName", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string receiverName
			{
				get { return _receiverName; }
				set { _receiverName = value; }
			}
			private bool _isRichText = false;
			[ProtoMember(17, IsRequired = false, Name=@"isRichText", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(false)]
			public bool isRichText
			{
				get { return _isRichText; }
				set { _isRichText = value; }
			}
			private bool _isShowMsg = false;
			[ProtoMember(18, IsRequired = false, Name=@"isShowMsg", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(false)]
			public bool isShowMsg
			{
				get { return _isShowMsg; }
				set { _isShowMsg = value; }
			}
			private bool _isMarquee = false;
			[ProtoMember(19, IsRequired = false, Name=@"isMarquee", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue(false)]
			public bool isMarquee
			{
				get { return _isMarquee; }
				set { _isMarquee = value; }
			}
			private int _marqueeType = default(int);
			[ProtoMember(20, IsRequired = false, Name=@"marqueeType", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int marqueeType
			{
				get { return _marqueeType; }
				set { _marqueeType = value; }
			}
			private int _marqueeKind = default(int);
			[ProtoMember(21, IsRequired = false, Name=@"marqueeKind", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int marqueeKind
			{
				get { return _marqueeKind; }
				set { _marqueeKind = value; }
			}
			private int _location = default(int);
			[ProtoMember(22, IsRequired = false, Name=@"location", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int location
			{
				get { return _location; }
				set { _location = value; }
			}
			private int _broadcast = default(int);
			[ProtoMember(23, IsRequired = false, Name=@"broadcast", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int broadcast
			{
				get { return _broadcast; }
				set { _broadcast = value; }
			}
			private int _effectId = default(int);
			[ProtoMember(24, IsRequired = false, Name=@"effectId", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int effectId
			{
				get { return _effectId; }
				set { _effectId = value; }
			}
			private int _voiceTime = default(int);
			[ProtoMember(25, IsRequired = false, Name=@"voiceTime", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int voiceTime
			{
				get { return _voiceTime; }
				set { _voiceTime = value; }
			}
			private string _voicePath = string.Empty;
			[ProtoMember(26, IsRequired = false, Name=@"voicePath", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string voicePath
			{
				get { return _voicePath; }
				set { _voicePath = value; }
			}
			private ulong _requestID = default(ulong);
			[ProtoMember(27, IsRequired = false, Name=@"requestID", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(ulong))]
			public ulong requestID
			{
				get { return _requestID; }
				set { _requestID = value; }
			}
			private int _severId = default(int);
			[ProtoMember(28, IsRequired = false, Name=@"severId", DataFormat = DataFormat.TwosComplement)]
			[global::System.ComponentModel.DefaultValue(default(int))]
			public int severId
			{
				get { return _severId; }
				set { _severId = value; }
			}
			private string _severName = string.Empty;
			[ProtoMember(29, IsRequired = false, Name=@"severName", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string severName
			{
				get { return _severName; }
				set { _severName = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqSendData")]
		public class ReqSendData : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072101)]
				eMsgID = 1072101,
			}

			private KChatData _data;
			[ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
			public KChatData data
			{
				get { return _data; }
				set { _data = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqChatLog")]
		public class ReqChatLog : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_QUERY_DATA, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072102)]
				eMsgID = 1072102,
			}

			private int _type;
			[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqPullinBlacklist")]
		public class ReqPullinBlacklist : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_ADD_BLACKLIST, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072103)]
				eMsgID = 1072103,
			}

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

		[Serializable, ProtoContract(Name=@"ReqPushoutBlacklist")]
		public class ReqPushoutBlacklist : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_DEL_BLACKLIST, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072104)]
				eMsgID = 1072104,
			}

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

		[Serializable, ProtoContract(Name=@"ReqUseTrumpet")]
		public class ReqUseTrumpet : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_USE_TRUMPET, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072105)]
				eMsgID = 1072105,
			}

			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqChat")]
		public class ReqChat : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_CHAT, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072106)]
				eMsgID = 1072106,
			}

			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ReqSilent")]
		public class ReqSilent : IExtensible
		{
			// No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_SILENT, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1072107)]
				eMsgID = 1072107,
			}

			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// entity is the sender's entity id, used for current-map messages.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResReceiveData")]
		public class ResReceiveData : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResReceiveData, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071101)]
				eMsgID = 1071101,
			}

			private KChatData _data;
			[ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = DataFormat.Default)]
			public KChatData data
			{
				get { return _data; }
				set { _data = value; }
			}
			private int _entity;
			[ProtoMember(2, IsRequired = true, Name=@"entity", DataFormat = DataFormat.TwosComplement)]
			public int entity
			{
				get { return _entity; }
				set { _entity = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResReceiveOfflineData")]
		public class ResReceiveOfflineData : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResReceiveOfflineData, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071102)]
				eMsgID = 1071102,
			}

			private readonly List<KChatData> _dataList = new List<KChatData>();
			[ProtoMember(1, Name=@"dataList", DataFormat = DataFormat.Default)]
			public List<KChatData> dataList
			{
				get { return _dataList; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResPullinBlacklist")]
		public class ResPullinBlacklist : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResPullinBlacklist, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071103)]
				eMsgID = 1071103,
			}

			private string _roleID;
			[ProtoMember(1, IsRequired = true, Name=@"roleID", DataFormat = DataFormat.Default)]
			public string roleID
			{
				get { return _roleID; }
				set { _roleID = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResPushoutBlacklist")]
		public class ResPushoutBlacklist : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResPushoutBlacklist, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071104)]
				eMsgID = 1071104,
			}

			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResUseTrumpet")]
		public class ResUseTrumpet : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResUseTrumpet, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071105)]
				eMsgID = 1071105,
			}

			private bool _success;
			[ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = DataFormat.Default)]
			public bool success
			{
				get { return _success; }
				set { _success = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		[Serializable, ProtoContract(Name=@"ResChat")]
		public class ResChat : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResChat, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071106)]
				eMsgID = 1071106,
			}

			private bool _success;
			[ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = DataFormat.Default)]
			public bool success
			{
				get { return _success; }
				set { _success = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// time is the end of the chat ban, in ms as a decimal string.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResSilent")]
		public class ResSilent : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResSilent, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071107)]
				eMsgID = 1071107,
			}

			private string _time;
			[ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = DataFormat.Default)]
			public string time
			{
				get { return _time; }
				set { _time = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}

		/// <summary>
		/// num is the number of world-channel messages left.
		/// </summary>
		[Serializable, ProtoContract(Name=@"ResSetChatNum")]
		public class ResSetChatNum : IExtensible
		{
			// No id for this message in the code: it is EServerMsgLowID.ResSetChatNum, chosen there.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1071108)]
				eMsgID = 1071108,
			}

			private int _num;
			[ProtoMember(1, IsRequired = true, Name=@"num", DataFormat = DataFormat.TwosComplement)]
			public int num
			{
				get { return _num; }
				set { _num = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
