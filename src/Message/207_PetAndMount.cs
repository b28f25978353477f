/*
 * Defines five protobuf-net reply contracts that each pair an integer entityId (tag 1) with one
 * value (tag 2). That value is an active flag, a pet shape id, a mount shape id, an on/off mount
 * state or a combined pet-mount shape id. The classes share one shape: private backing fields,
 * public properties carrying the wire tags, an extension holder for unknown fields and a nested
 * MsgID enum. Their ids run from 2071101 to 2071105 in the order the classes appear, and all begin
 * with 207, as the file name does.
 */
namespace Message {

  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResSetPetActive")]
  public class ResSetPetActive : global::ProtoBuf.IExtensible
  {
    public ResSetPetActive() {}
    
    private int _entityId;
    /// <summary>
    /// entityId is a plain varint (TwosComplement), so an id of 300 takes two bytes while a
    /// negative id takes ten; IsRequired writes it even when it is 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private bool _active;
    /// <summary>
    /// A bool goes on the wire as a varint 0 or 1, and IsRequired means false is still written
    /// rather than dropped as the default.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }
    /// <summary>
    /// Keeps fields a sender adds beyond tags 1 and 2, so they survive a decode and re-encode; the
    /// library creates the holder when it passes createIfMissing true and otherwise leaves it null.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ResSetPetActive, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2071101)]
      eMsgID = 2071101
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChangePetShape")]
  public class ResChangePetShape : global::ProtoBuf.IExtensible
  {
    public ResChangePetShape() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _shapeId;
    /// <summary>
    /// With entityId 1 and shapeId 5 the encoded message is the four bytes 08 01 10 05: each key
    /// byte is the tag shifted left three bits, plus wire type 0.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shapeId
    {
      get { return _shapeId; }
      set { _shapeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ResChangePetShape, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2071102)]
      eMsgID = 2071102
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChangeMountShape")]
  public class ResChangeMountShape : global::ProtoBuf.IExtensible
  {
    public ResChangeMountShape() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _shapeId;
    /// <summary>
    /// The body is identical to ResChangePetShape, so the bytes alone cannot tell the two replies
    /// apart; the MsgID values differ.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shapeId
    {
      get { return _shapeId; }
      set { _shapeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ResChangeMountShape, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2071103)]
      eMsgID = 2071103
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResSetMountState")]
  public class ResSetMountState : global::ProtoBuf.IExtensible
  {
    public ResSetMountState() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private bool _isOn;
    /// <summary>
    /// isOn follows the same bool rule as active: false is encoded as 10 00 after the tag-1 entry
    /// rather than left out.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isOn", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isOn
    {
      get { return _isOn; }
      set { _isOn = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ResSetMountState, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2071104)]
      eMsgID = 2071104
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChangePetMountShape")]
  public class ResChangePetMountShape : global::ProtoBuf.IExtensible
  {
    public ResChangePetMountShape() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _shapeId;
    /// <summary>
    /// A shapeId of -1 would cost ten bytes here, since TwosComplement does not zigzag-encode
    /// negative values.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"shapeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int shapeId
    {
      get { return _shapeId; }
      set { _shapeId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ResChangePetMountShape, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2071105)]
      eMsgID = 2071105
    }
  }

}
