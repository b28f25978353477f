/*
 * Eight protobuf-net message contracts, grouped by name into four Req/Res pairs, all starting with
 * a required int system in tag 1. ReqSystemInfo sends only system, while ResSystemInfo returns id,
 * showId, active and exp. ReqLevelup adds two bool switches, and ResLevelup returns exp, critical
 * and id. The ShowId and Use pairs carry a showId string or an active flag, and their responses
 * add an entityId. Each class is a mutable holder that protobuf-net fills through its public
 * properties, and each nests a one-member MsgID enum whose value labels the type; no class calls
 * another and nothing here checks values.
 */
namespace Message {

  /// <summary>
  /// Serializable also opens the type to .NET runtime serialization. The ProtoContract Name only
  /// names the schema message, because the protobuf wire format carries tag numbers rather than
  /// names, so renaming the class leaves the encoded bytes unchanged.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqSystemInfo")]
  public class ReqSystemInfo : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// A public parameterless constructor lets protobuf-net create the instance before filling it
    /// during deserialization; until then each field holds its default of 0, false or null.
    /// </summary>
    public ReqSystemInfo() {}
    
    private int _system;
    /// <summary>
    /// Tag 1 with TwosComplement is a plain varint: system 5 encodes as key byte 8 followed by one
    /// value byte, 300 takes two value bytes, and any negative value takes ten. IsRequired makes
    /// the serializer write the field even when it is 0. Changing the tag or the format breaks
    /// decoding of bytes made with the old layout.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    /// <summary>
    /// Stores any wire fields this class does not declare, so they survive a decode followed by a
    /// re-encode; it stays null until the library asks for it with createIfMissing set.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// This is an explicit interface implementation, reachable only through an IExtensible
    /// reference. It passes the field by ref to the library helper, which creates the store lazily
    /// and writes it back into the field.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      /// <summary>
      /// The nested enum is not a field of the message and is never written into its body; its
      /// single member gives the id for this type. Because every class nests its own MsgID, the
      /// name must be qualified, as ReqSystemInfo.MsgID.eMsgID.
      /// </summary>
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=106201)]
      eMsgID = 106201
    }
  }
  /// <summary>
  /// Response half of the system pair: it repeats system in tag 1 and adds four required fields in
  /// tags 2 to 5, so zero and false values are still written.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResSystemInfo")]
  public class ResSystemInfo : global::ProtoBuf.IExtensible
  {
    public ResSystemInfo() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private string _id;
    /// <summary>
    /// Strings use length-delimited encoding: key byte 18 for tag 2, then the UTF-8 byte count,
    /// then the bytes, so an id of ab costs four bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
    {
      get { return _id; }
      set { _id = value; }
    }
    private string _showId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"showId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string showId
    {
      get { return _showId; }
      set { _showId = value; }
    }
    private bool _active;
    /// <summary>
    /// A bool is written as varint 0 or 1; because it is required, false is written rather than
    /// omitted, so the receiver sees an explicit false.
    /// </summary>
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1061201)]
      eMsgID = 1061201
    }
  }

  /// <summary>
  /// Request with system and two required bool switches in tags 2 and 3; both are written even when
  /// false.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqLevelup")]
  public class ReqLevelup : global::ProtoBuf.IExtensible
  {
    public ReqLevelup() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private bool _oneKey;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"oneKey", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool oneKey
    {
      get { return _oneKey; }
      set { _oneKey = value; }
    }
    private bool _autoBuyCost;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"autoBuyCost", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool autoBuyCost
    {
      get { return _autoBuyCost; }
      set { _autoBuyCost = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

  [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1062202)]
      eMsgID = 1062202
    }
  }
  /// <summary>
  /// The same field name can sit under different tags: id is tag 2 in ResSystemInfo but tag 4 here,
  /// and exp moves from tag 5 to tag 2. Each class must therefore be decoded only with its own
  /// contract.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResLevelup")]
  public class ResLevelup : global::ProtoBuf.IExtensible
  {
    public ResLevelup() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private int _exp;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private int _critical;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"critical", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int critical
    {
      get { return _critical; }
      set { _critical = value; }
    }
    private string _id;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"id", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string id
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1061202)]
      eMsgID = 1061202
    }
  }

  /// <summary>
  /// Sends system and a required showId string in tag 2.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqChangeShowId")]
  public class ReqChangeShowId : global::ProtoBuf.IExtensible
  {
    public ReqChangeShowId() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private string _showId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"showId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string showId
    {
      get { return _showId; }
      set { _showId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1062203)]
      eMsgID = 1062203
    }
  }
  /// <summary>
  /// The reply echoes system and showId in tags 1 and 2 and adds entityId as a varint in tag 3.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResChangeShowId")]
  public class ResChangeShowId : global::ProtoBuf.IExtensible
  {
    public ResChangeShowId() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private string _showId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"showId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string showId
    {
      get { return _showId; }
      set { _showId = value; }
    }
    private int _entityId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1061203)]
      eMsgID = 1061203
    }
  }

  /// <summary>
  /// Request that pairs system with an active bool in tag 2.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqUse")]
  public class ReqUse : global::ProtoBuf.IExtensible
  {
    public ReqUse() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private bool _active;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1062204)]
      eMsgID = 1062204
    }
  }
  /// <summary>
  /// Reply that combines the active flag from the request with the showId and entityId fields also
  /// found in ResChangeShowId, in tags 2 to 4.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResUse")]
  public class ResUse : global::ProtoBuf.IExtensible
  {
    public ResUse() {}
    
    private int _system;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"system", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int system
    {
      get { return _system; }
      set { _system = value; }
    }
    private bool _active;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"active", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool active
    {
      get { return _active; }
      set { _active = value; }
    }
    private string _showId;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"showId", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string showId
    {
      get { return _showId; }
      set { _showId = value; }
    }
    private int _entityId;
    [global::ProtoBuf.ProtoMember(4, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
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
            
      /// <summary>
      /// Like every response MsgID in this file, this value differs from its request's value, so
      /// the id alone tells the two apart.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1061204)]
      eMsgID = 1061204
    }
  }

}
