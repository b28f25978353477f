/*
 * Four protobuf-net contracts: ReqStartCollection sends an entity id, and the three responses
 * return an entity id, an entity id with a string parameter, or a collection id. Each is a mutable
 * holder with required fields and its own nested MsgID, and no type refers to another.
 */
namespace Message {

  /// <summary>
  /// entityId travels as a required varint in tag 1; an instance with entityId 0 still encodes two
  /// bytes, key 8 and value 0.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqStartCollection")]
  public class ReqStartCollection : global::ProtoBuf.IExtensible
  {
    public ReqStartCollection() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    /// <summary>
    /// As in each class here, this lazily created store keeps fields the contract does not declare.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1182101)]
      eMsgID = 1182101
    }
  }
  /// <summary>
  /// Same single-field layout as the request, so the bytes of the two are identical for an equal
  /// entityId; only the MsgID value tells them apart.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResStopCollection")]
  public class ResStopCollection : global::ProtoBuf.IExtensible
  {
    public ResStopCollection() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1181101)]
      eMsgID = 1181101
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResCollection")]
  public class ResCollection : global::ProtoBuf.IExtensible
  {
    public ResCollection() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    /// <summary>
    /// activityParam is an opaque length-delimited string in tag 2; the code neither parses nor
    /// checks it.
    /// </summary>
    private string _activityParam;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"activityParam", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string activityParam
    {
      get { return _activityParam; }
      set { _activityParam = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1181102)]
      eMsgID = 1181102
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResCollectionOver")]
  public class ResCollectionOver : global::ProtoBuf.IExtensible
  {
    public ResCollectionOver() {}
    
    /// <summary>
    /// collectionID uses tag 1 as entityId does in the other types, so this body decodes without
    /// error under ResStopCollection's layout; only MsgID tells the two types apart.
    /// </summary>
    private int _collectionID;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"collectionID", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int collectionID
    {
      get { return _collectionID; }
      set { _collectionID = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1181103)]
      eMsgID = 1181103
    }
  }

}
