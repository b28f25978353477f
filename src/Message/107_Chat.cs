/*
 * Chat message contracts for protobuf-net. KChatData carries one chat line and is nested as data
 * in ReqSendData and ResReceiveData, and as the list in ResReceiveOfflineData. Each type keeps
 * unknown fields through IExtensible and has a parameterless constructor for the serializer. Each
 * is paired with a nested MsgID enum whose single eMsgID value is the number tied to that message.
 * The ProtoMember tags are each field's identity in binary data and must stay as they are to match
 * the other side.
 */
namespace Message {

  /// <summary>
  /// One chat line, nested in the chat messages. channel is an EChannelType value and msgType
  /// an EChatMsgType value.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"KChatData")]
  public class KChatData : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net builds instances through this parameterless constructor before filling fields
    /// from the stream.
    /// </summary>
    public KChatData() {}
    
    /// <summary>
    /// Strings start as empty rather than null, so a line whose sender id was left out still reads
    /// as an empty string.
    /// </summary>
    private string _senderId = string.Empty;
    /// <summary>
    /// With IsRequired false and DefaultValue(""), an empty senderId counts as the default and is
    /// not written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"senderId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string senderId
    {
      get { return _senderId; }
      set { _senderId = value; }
    }
    private string _name = string.Empty;
    /// <summary>
    /// The tag, 2, identifies the field in binary data; the Name only labels it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string name
    {
      get { return _name; }
      set { _name = value; }
    }
    private int _occupation = default(int);
    /// <summary>
    /// TwosComplement writes ints as plain varints. Small positive values take one byte, but a
    /// negative value takes ten.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"occupation", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int occupation
    {
      get { return _occupation; }
      set { _occupation = value; }
    }
    private int _vipLevel = default(int);
    /// <summary>
    /// Zero is the default for every int field here, so a zero and a missing value read the same.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"vipLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int vipLevel
    {
      get { return _vipLevel; }
      set { _vipLevel = value; }
    }
    private int _level = default(int);
    [global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private int _fashionType = default(int);
    [global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"fashionType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int fashionType
    {
      get { return _fashionType; }
      set { _fashionType = value; }
    }
    private int _IconType = default(int);
    /// <summary>
    /// The capitalised name is repeated in Name, but binary data carries only tag 7.
    /// </summary>
    [global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"IconType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int IconType
    {
      get { return _IconType; }
      set { _IconType = value; }
    }
    private int _revinLv = default(int);
    /// <summary>
    /// Tags run from 1 to 29 in declaration order, so a new field needs a tag not used here, 30 or
    /// above.
    /// </summary>
    [global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"revinLv", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int revinLv
    {
      get { return _revinLv; }
      set { _revinLv = value; }
    }
    private int _guildJob = default(int);
    [global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"guildJob", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int guildJob
    {
      get { return _guildJob; }
      set { _guildJob = value; }
    }
    private int _channel = default(int);
    /// <summary>
    /// Stored as int rather than an enum type, so any value that arrives is kept even if no enum
    /// member matches it.
    /// </summary>
    [global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"channel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int channel
    {
      get { return _channel; }
      set { _channel = value; }
    }
    private int _msgType = default(int);
    [global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"msgType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int msgType
    {
      get { return _msgType; }
      set { _msgType = value; }
    }
    private string _strContent = string.Empty;
    /// <summary>
    /// Text and marquee text travel in separate fields, tags 12 and 13, and either can be left
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"strContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strContent
    {
      get { return _strContent; }
      set { _strContent = value; }
    }
    private string _strMarqueeContent = string.Empty;
    [global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"strMarqueeContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string strMarqueeContent
    {
      get { return _strMarqueeContent; }
      set { _strMarqueeContent = value; }
    }
    /// <summary>
    /// Unlike the strings, this starts as null, so code reading it must allow for null when no
    /// bytes were set.
    /// </summary>
    private byte[] _bytesContent = null;
    [global::ProtoBuf.ProtoMember(14, IsRequired = false, Name=@"bytesContent", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(null)]
    public byte[] bytesContent
    {
      get { return _bytesContent; }
      set { _bytesContent = value; }
    }
    private string _receiverId = string.Empty;
    [global::ProtoBuf.ProtoMember(15, IsRequired = false, Name=@"receiverId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string receiverId
    {
      get { return _receiverId; }
      set { _receiverId = value; }
    }
    private string _receiverName = string.Empty;
    [global::ProtoBuf.ProtoMember(16, IsRequired = false, Name=@"receiverName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string receiverName
    {
      get { return _receiverName; }
      set { _receiverName = value; }
    }
    private bool _isRichText = false;
    /// <summary>
    /// bool fields default to false and are not written when false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(17, IsRequired = false, Name=@"isRichText", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isRichText
    {
      get { return _isRichText; }
      set { _isRichText = value; }
    }
    private bool _isShowMsg = false;
    [global::ProtoBuf.ProtoMember(18, IsRequired = false, Name=@"isShowMsg", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isShowMsg
    {
      get { return _isShowMsg; }
      set { _isShowMsg = value; }
    }
    private bool _isMarquee = false;
    /// <summary>
    /// isMarquee, marqueeType and marqueeKind are independent fields; nothing in this class keeps
    /// them consistent.
    /// </summary>
    [global::ProtoBuf.ProtoMember(19, IsRequired = false, Name=@"isMarquee", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue(false)]
    public bool isMarquee
    {
      get { return _isMarquee; }
      set { _isMarquee = value; }
    }
    private int _marqueeType = default(int);
    [global::ProtoBuf.ProtoMember(20, IsRequired = false, Name=@"marqueeType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marqueeType
    {
      get { return _marqueeType; }
      set { _marqueeType = value; }
    }
    private int _marqueeKind = default(int);
    [global::ProtoBuf.ProtoMember(21, IsRequired = false, Name=@"marqueeKind", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int marqueeKind
    {
      get { return _marqueeKind; }
      set { _marqueeKind = value; }
    }
    private int _location = default(int);
    [global::ProtoBuf.ProtoMember(22, IsRequired = false, Name=@"location", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int location
    {
      get { return _location; }
      set { _location = value; }
    }
    private int _broadcast = default(int);
    [global::ProtoBuf.ProtoMember(23, IsRequired = false, Name=@"broadcast", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int broadcast
    {
      get { return _broadcast; }
      set { _broadcast = value; }
    }
    private int _effectId = default(int);
    [global::ProtoBuf.ProtoMember(24, IsRequired = false, Name=@"effectId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int effectId
    {
      get { return _effectId; }
      set { _effectId = value; }
    }
    private int _voiceTime = default(int);
    /// <summary>
    /// voiceTime and voicePath are separate fields, and either can be set without the other.
    /// </summary>
    [global::ProtoBuf.ProtoMember(25, IsRequired = false, Name=@"voiceTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int voiceTime
    {
      get { return _voiceTime; }
      set { _voiceTime = value; }
    }
    private string _voicePath = string.Empty;
    [global::ProtoBuf.ProtoMember(26, IsRequired = false, Name=@"voicePath", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string voicePath
    {
      get { return _voicePath; }
      set { _voicePath = value; }
    }
    private ulong _requestID = default(ulong);
    /// <summary>
    /// ulong with TwosComplement is written as an unsigned varint, so values above the int range
    /// still fit.
    /// </summary>
    [global::ProtoBuf.ProtoMember(27, IsRequired = false, Name=@"requestID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(ulong))]
    public ulong requestID
    {
      get { return _requestID; }
      set { _requestID = value; }
    }
    private int _severId = default(int);
    /// <summary>
    /// The spelling severId is repeated in Name; binary data uses only tag 28.
    /// </summary>
    [global::ProtoBuf.ProtoMember(28, IsRequired = false, Name=@"severId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    [global::System.ComponentModel.DefaultValue(default(int))]
    public int severId
    {
      get { return _severId; }
      set { _severId = value; }
    }
    private string _severName = string.Empty;
    [global::ProtoBuf.ProtoMember(29, IsRequired = false, Name=@"severName", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string severName
    {
      get { return _severName; }
      set { _severName = value; }
    }
    /// <summary>
    /// Holds fields from the stream that this class has no member for, so they survive being read
    /// and written again.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqSendData")]
  public class ReqSendData : global::ProtoBuf.IExtensible
  {
    public ReqSendData() {}
    
    private KChatData _data;
    /// <summary>
    /// Required members are written even when they hold their default; the whole chat line is
    /// nested in this one.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KChatData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_SEND_V2, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// ProtoEnum ties the eMsgID name to this value, and code reads it as (int)MsgID.eMsgID.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072101)]
      eMsgID = 1072101
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqChatLog")]
  public class ReqChatLog : global::ProtoBuf.IExtensible
  {
    public ReqChatLog() {}
    
    /// <summary>
    /// Without an initializer, type is 0 until set; being required, it is written even at 0.
    /// </summary>
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_QUERY_DATA, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072102)]
      eMsgID = 1072102
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqPullinBlacklist")]
  public class ReqPullinBlacklist : global::ProtoBuf.IExtensible
  {
    public ReqPullinBlacklist() {}
    
    /// <summary>
    /// Without an initializer, roleId is null until set, unlike the empty-string defaults in
    /// KChatData.
    /// </summary>
    private string _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_ADD_BLACKLIST, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072103)]
      eMsgID = 1072103
    }
  }
  /// <summary>
  /// Same single required roleId as ReqPullinBlacklist; the two differ only in their MsgID value.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqPushoutBlacklist")]
  public class ReqPushoutBlacklist : global::ProtoBuf.IExtensible
  {
    public ReqPushoutBlacklist() {}
    
    private string _roleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleId
    {
      get { return _roleId; }
      set { _roleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_DEL_BLACKLIST, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072104)]
      eMsgID = 1072104
    }
  }
  /// <summary>
  /// Has no fields, so the message body is empty and its MsgID alone sets it apart.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqUseTrumpet")]
  public class ReqUseTrumpet : global::ProtoBuf.IExtensible
  {
    public ReqUseTrumpet() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_USE_TRUMPET, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072105)]
      eMsgID = 1072105
    }
  }
  /// <summary>
  /// Also empty; only its MsgID value, one above ReqUseTrumpet's, tells it apart.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqChat")]
  public class ReqChat : global::ProtoBuf.IExtensible
  {
    public ReqChat() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_CHAT, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072106)]
      eMsgID = 1072106
    }
  }
  /// <summary>
  /// Empty like ReqChat and ReqUseTrumpet.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqSilent")]
  public class ReqSilent : global::ProtoBuf.IExtensible
  {
    public ReqSilent() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EMessageLowID.MSG_IN_GMSRV_CHAT_REQ_SILENT, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1072107)]
      eMsgID = 1072107
    }
  }
  /// <summary>
  /// entity is the sender's entity id, used for current-map messages.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResReceiveData")]
  public class ResReceiveData : global::ProtoBuf.IExtensible
  {
    public ResReceiveData() {}
    
    private KChatData _data;
    /// <summary>
    /// Required, so it is written even when the chat line holds only defaults.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public KChatData data
    {
      get { return _data; }
      set { _data = value; }
    }
    private int _entity;
    /// <summary>
    /// A required int, written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"entity", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entity
    {
      get { return _entity; }
      set { _entity = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResReceiveData, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// Every MsgID value in this namespace is distinct, so one value names one message type.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071101)]
      eMsgID = 1071101
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResReceiveOfflineData")]
  public class ResReceiveOfflineData : global::ProtoBuf.IExtensible
  {
    public ResReceiveOfflineData() {}
    
    /// <summary>
    /// Read-only and created with the object, so it is never null. While reading, protobuf-net adds
    /// each repeated entry to this existing list in stream order.
    /// </summary>
    private readonly global::System.Collections.Generic.List<KChatData> _dataList = new global::System.Collections.Generic.List<KChatData>();
    /// <summary>
    /// No IsRequired: an empty list writes nothing, and reading such a message leaves the list
    /// empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, Name=@"dataList", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<KChatData> dataList
    {
      get { return _dataList; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResReceiveOfflineData, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071102)]
      eMsgID = 1071102
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResPullinBlacklist")]
  public class ResPullinBlacklist : global::ProtoBuf.IExtensible
  {
    public ResPullinBlacklist() {}
    
    /// <summary>
    /// The reply's property is roleID with a capital D, while the requests use roleId, so code
    /// copying between them must use each spelling.
    /// </summary>
    private string _roleID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"roleID", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string roleID
    {
      get { return _roleID; }
      set { _roleID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResPullinBlacklist, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071103)]
      eMsgID = 1071103
    }
  }
  /// <summary>
  /// Carries no role id back, unlike ResPullinBlacklist, so a caller needing the id must keep the
  /// one it sent.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResPushoutBlacklist")]
  public class ResPushoutBlacklist : global::ProtoBuf.IExtensible
  {
    public ResPushoutBlacklist() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResPushoutBlacklist, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071104)]
      eMsgID = 1071104
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResUseTrumpet")]
  public class ResUseTrumpet : global::ProtoBuf.IExtensible
  {
    public ResUseTrumpet() {}
    
    private bool _success;
    /// <summary>
    /// success is required, so false is written explicitly rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResUseTrumpet, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071105)]
      eMsgID = 1071105
    }
  }
  /// <summary>
  /// Same shape as ResUseTrumpet, one required bool, told apart only by its MsgID value.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChat")]
  public class ResChat : global::ProtoBuf.IExtensible
  {
    public ResChat() {}
    
    private bool _success;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"success", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool success
    {
      get { return _success; }
      set { _success = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResChat, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071106)]
      eMsgID = 1071106
    }
  }
  /// <summary>
  /// time is the end of the chat ban, in ms as a decimal string.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResSilent")]
  public class ResSilent : global::ProtoBuf.IExtensible
  {
    public ResSilent() {}
    
    private string _time;
    /// <summary>
    /// Kept as a string, so it must be parsed before use as a number; being required, it is always
    /// written.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"time", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string time
    {
      get { return _time; }
      set { _time = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResSilent, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071107)]
      eMsgID = 1071107
    }
  }
  /// <summary>
  /// num is the number of world-channel messages left.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResSetChatNum")]
  public class ResSetChatNum : global::ProtoBuf.IExtensible
  {
    public ResSetChatNum() {}
    
    private int _num;
    /// <summary>
    /// A required int, written even when 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"num", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int num
    {
      get { return _num; }
      set { _num = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EServerMsgLowID.ResSetChatNum, chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1071108)]
      eMsgID = 1071108
    }
  }

}
