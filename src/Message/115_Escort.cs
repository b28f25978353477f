/*
 * Seven escort messages and one EscortInfo record, all protobuf-net contracts. ReqEscortInfo and
 * ReqBuyCount declare no fields, so their encoded bodies are empty and only their nested MsgID
 * values set them apart, while ReqStartEscort sends one id. The responses return a count, an
 * entity with line and map ids, a stop report with type, left count, rate and escort id, and a
 * success flag with a count. No class in this file holds an EscortInfo field and no type calls
 * another; values flow only through properties set by callers or by deserialization.
 */
namespace Message {

  /// <summary>
  /// Record of five required varint ints in tags 1 to 5. Every field is written even at 0, so an
  /// encoded instance always has five key-value pairs and takes at least ten bytes.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"EscortInfo")]
  public class EscortInfo : global::ProtoBuf.IExtensible
  {
    public EscortInfo() {}
    
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    /// <summary>
    /// depositId and depositCount, like rewardId and rewardCount, are separate ints with no shared
    /// check, so a count of 0 next to a nonzero id round-trips as is.
    /// </summary>
    private int _depositId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"depositId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int depositId
    {
      get { return _depositId; }
      set { _depositId = value; }
    }
    private int _depositCount;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"depositCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int depositCount
    {
      get { return _depositCount; }
      set { _depositCount = value; }
    }
    private int _rewardId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"rewardId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardId
    {
      get { return _rewardId; }
      set { _rewardId = value; }
    }
    private int _rewardCount;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"rewardCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rewardCount
    {
      get { return _rewardCount; }
      set { _rewardCount = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
  /// <summary>
  /// No fields are declared, so a fresh instance encodes to zero bytes; only fields captured in the
  /// extension store by an earlier decode would be written back.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqEscortInfo")]
  public class ReqEscortInfo : global::ProtoBuf.IExtensible
  {
    public ReqEscortInfo() {}
    /// <summary>
    /// With no declared fields, this store is the only state the instance can hold.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1152201)]
      eMsgID = 1152201
    }
  }
  /// <summary>
  /// count is declared under tag 2 and no member uses tag 1. A tag 1 field arriving on the wire is
  /// therefore kept in the extension store rather than mapped to a property.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResEscortInfo")]
  public class ResEscortInfo : global::ProtoBuf.IExtensible
  {
    public ResEscortInfo() {}
    
  
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count
    {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151201)]
      eMsgID = 1151201
    }
  }

  /// <summary>
  /// Carries one required id in tag 1, written as a varint even when it is 0.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqStartEscort")]
  public class ReqStartEscort : global::ProtoBuf.IExtensible
  {
    public ReqStartEscort() {}
  
    private int _id;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int id
    {
      get { return _id; }
      set { _id = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1152202)]
      eMsgID = 1152202
    }
  }

  /// <summary>
  /// Another field-less request; like ReqEscortInfo, its body is empty and only its MsgID value
  /// sets it apart.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"ReqBuyCount")]
  public class ReqBuyCount : global::ProtoBuf.IExtensible {
    public ReqBuyCount() { }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID {

      [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1152203)]
      eMsgID = 1152203
    }
  }

  /// <summary>
  /// Three required varint ints, entityId, lineId and mapId, in tags 1 to 3.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResStartEscort")]
  public class ResStartEscort : global::ProtoBuf.IExtensible
  {
    public ResStartEscort() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _lineId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int lineId
    {
      get { return _lineId; }
      set { _lineId = value; }
    }
    private int _mapId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int mapId
    {
      get { return _mapId; }
      set { _mapId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151102)]
      eMsgID = 1151102
    }
  }
  /// <summary>
  /// Four required ints in tags 1 to 4. The code gives stopType and rate no meaning or range, so
  /// any int value round-trips.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResStopEscort")]
  public class ResStopEscort : global::ProtoBuf.IExtensible
  {
    public ResStopEscort() {}
    
    private int _stopType;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"stopType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int stopType
    {
      get { return _stopType; }
      set { _stopType = value; }
    }
    private int _leftCount;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"leftCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int leftCount
    {
      get { return _leftCount; }
      set { _leftCount = value; }
    }
    private int _rate;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"rate", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int rate
    {
      get { return _rate; }
      set { _rate = value; }
    }
    private int _escortId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"escortId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int escortId
    {
      get { return _escortId; }
      set { _escortId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1151103)]
      eMsgID = 1151103
    }
  }

  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name = @"ResBuyCount")]
  public class ResBuyCount : global::ProtoBuf.IExtensible {
    public ResBuyCount() { }

    /// <summary>
    /// isSuccess and count are read independently. If the payload lacks count, the property stays
    /// at its default 0, which cannot be told apart from an explicit 0.
    /// </summary>
    private bool _isSuccess;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"isSuccess", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isSuccess {
      get { return _isSuccess; }
      set { _isSuccess = value; }
    }
    private int _count;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"count", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int count {
      get { return _count; }
      set { _count = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
    public enum MsgID {

      /// <summary>
      /// All seven MsgID values in this file are distinct, so each message type here can be told
      /// apart by its id alone.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1151204)]
      eMsgID = 1151204
    }
  }

}
