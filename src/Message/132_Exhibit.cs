/*
 * ReqChooseEntity sends an entity id. ResChooseEntity returns that field plus a length and a
 * repeated list of PropertyStruct entries, each holding a type, a falg and a float value.
 * PropertyStruct has no MsgID and travels only as list items inside the response.
 */
namespace Message {

  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqChooseEntity")]
  public class ReqChooseEntity : global::ProtoBuf.IExtensible
  {
    public ReqChooseEntity() {}
    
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2182107)]
      eMsgID = 2182107
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChooseEntity")]
  public class ResChooseEntity : global::ProtoBuf.IExtensible
  {
    public ResChooseEntity() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    /// <summary>
    /// length is a separate int; nothing in this class ties it to PropertyStructs.Count, so the two
    /// can differ.
    /// </summary>
    private int _length;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"length", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int length
    {
      get { return _length; }
      set { _length = value; }
    }
    /// <summary>
    /// The list is created once and exposed get-only, so protobuf-net adds decoded items to it, and
    /// merging into a reused instance appends to existing entries rather than replacing them. The
    /// field is not required, so an empty list writes nothing.
    /// </summary>
    private readonly global::System.Collections.Generic.List<PropertyStruct> _PropertyStructs = new global::System.Collections.Generic.List<PropertyStruct>();
    [global::ProtoBuf.ProtoMember(3, Name=@"PropertyStructs", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public global::System.Collections.Generic.List<PropertyStruct> PropertyStructs
    {
      get { return _PropertyStructs; }
    }

    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=2181107)]
      eMsgID = 2181107
    }
  }
  /// <summary>
  /// List element type; each item is written as a length-delimited sub-message under tag 3 of
  /// ResChooseEntity.
  /// </summary>
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"PropertyStruct")]
  public class PropertyStruct : global::ProtoBuf.IExtensible
  {
    public PropertyStruct() {}
    
    private int _type;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int type
    {
      get { return _type; }
      set { _type = value; }
    }
    private int _falg;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"falg", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int falg
    {
      get { return _falg; }
      set { _falg = value; }
    }
    private float _value;
    /// <summary>
    /// FixedSize writes the float as four bytes whatever its value, so 0.5 costs a key byte plus
    /// four; the two int fields before it stay varints.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.FixedSize)]
    public float value
    {
      get { return _value; }
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
  }
}
