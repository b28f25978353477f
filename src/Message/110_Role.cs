/*
 * Declares the protobuf-net contracts for a set of role messages, plus one request that has no
 * fields. Each class is a mutable set of fields with numbered ProtoMember tags, and protobuf-net
 * reads and writes those fields through the public properties. On read, protobuf-net first builds
 * each instance with its public parameterless constructor. Tags the class does not declare are
 * kept in that instance's own extensionObject, so they survive a read-and-write round trip. Each
 * type nests a MsgID enum that binds a numeric id to the type, with no instance needed, and no
 * state is shared between types.
 */
namespace Message {

  /// <summary>
  /// Serializable only matters to .NET serializers. protobuf-net goes by ProtoContract and
  /// ProtoMember, and the contract Name is the message name schema tools see.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResRein")]
  public class ResRein : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// protobuf-net calls this constructor before it sets any field from the stream. Removing it,
    /// or giving it parameters, stops plain deserialization of this type.
    /// </summary>
    public ResRein() {}
    
    private int _transferLevel;
    /// <summary>
    /// The wire identity is tag 1, not the name. Renumbering it breaks every peer. Because the
    /// field is required it is written even when zero, as key byte 0x08 and then the varint. A
    /// negative value under TwosComplement takes ten bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transferLevel
    {
      get { return _transferLevel; }
      set { _transferLevel = value; }
    }
    private int _level;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _exp;
    /// <summary>
    /// exp is a 64-bit varint. Its key for tag 3, wire type 0, is 0x18, so an exp of 300 goes out
    /// as 0x18 0xAC 0x02.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    /// <summary>
    /// Starts null. Extensible.GetExtensionObject creates it only when createIfMissing is true.
    /// protobuf-net asks for that when it meets a tag this class does not declare, and writes those
    /// stored bytes back out on serialize.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.REIN, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// The ProtoEnum Value must match the C# value. Casting ResRein.MsgID.eMsgID to int gives
      /// 1101102.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101102)]
      eMsgID = 1101102
    }
  }
  /// <summary>
  /// Holds the same level and exp as ResRein but without transferLevel, so the tags shift. Here
  /// level is tag 1, while in ResRein tag 1 is transferLevel. Bytes of one type read as the other
  /// would put transferLevel into level.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResLevelUp")]
  public class ResLevelUp : global::ProtoBuf.IExtensible
  {
    public ResLevelUp() {}
    
    private int _level;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private long _exp;
    /// <summary>
    /// This is tag 2 here but tag 3 in ResRein. Code that copies between the two types must go by
    /// property, not by raw bytes.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"exp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public long exp
    {
      get { return _exp; }
      set { _exp = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.LEVEL_UP, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101103)]
      eMsgID = 1101103
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResFightPower")]
  public class ResFightPower : global::ProtoBuf.IExtensible
  {
    public ResFightPower() {}
    
    private int _fightPower;
    /// <summary>
    /// fightPower is a 32-bit int, unlike the long used for exp. A value above 2147483647 cannot be
    /// held here, and one that large coming in as a varint does not fit this field.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"fightPower", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int fightPower
    {
      get { return _fightPower; }
      set { _fightPower = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.FIGHTPOWER, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101104)]
      eMsgID = 1101104
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResAddCultivation")]
  public class ResAddCultivation : global::ProtoBuf.IExtensible
  {
    public ResAddCultivation() {}
    
    private int _value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      // Inside the setter, value names the implicit setter parameter, which hides this property's
      // own name. So the assignment stores the incoming number, and reaching the property itself
      // from here would take this.value.
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ADD_CULTIVATION, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101105)]
      eMsgID = 1101105
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResAddSkillExp")]
  public class ResAddSkillExp : global::ProtoBuf.IExtensible
  {
    public ResAddSkillExp() {}
    
    private int _value;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"value", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int value
    {
      get { return _value; }
      // The same name rule applies as in ResAddCultivation: value here is the setter parameter,
      // not the property.
      set { _value = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ADD_SKILLEXP, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101106)]
      eMsgID = 1101106
    }
  }
  /// <summary>
  /// An empty oldSkill means a new skill rather than an upgrade.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResLevelUpSkill")]
  public class ResLevelUpSkill : global::ProtoBuf.IExtensible
  {
    public ResLevelUpSkill() {}
    
    /// <summary>
    /// Optional, with DefaultValue(""), so protobuf-net omits the field when it equals the empty
    /// default. A null string is not written either. On read, a missing tag leaves this
    /// initializer's string.Empty, so the empty case from the summary arrives as empty, never null.
    /// </summary>
    private string _oldSkill = string.Empty;
    [global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"oldSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string oldSkill
    {
      get { return _oldSkill; }
      set { _oldSkill = value; }
    }
    /// <summary>
    /// There is no initializer, so this stays null until it is assigned or read from a stream.
    /// </summary>
    private string _newSkill;
    /// <summary>
    /// Strings go as length-delimited UTF-8. The key for tag 2 is 0x12, and "ab" is sent as 0x12
    /// 0x02 0x61 0x62.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"newSkill", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string newSkill
    {
      get { return _newSkill; }
      set { _newSkill = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.LEVELUP_SKILL, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101107)]
      eMsgID = 1101107
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResUseTitle")]
  public class ResUseTitle : global::ProtoBuf.IExtensible
  {
    public ResUseTitle() {}
    
    private int _entityId;
    /// <summary>
    /// This is the same entityId and tag 1 layout that ResBroadRein and ResBroadLevel use.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _titleId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId; }
      set { _titleId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.USE_TITLE, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101108)]
      eMsgID = 1101108
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResAddTitle")]
  public class ResAddTitle : global::ProtoBuf.IExtensible
  {
    public ResAddTitle() {}
    
    private int _titleId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int titleId
    {
      get { return _titleId; }
      set { _titleId = value; }
    }
    private bool _isAdd;
    /// <summary>
    /// A bool goes on the wire as a varint 0 or 1. Because the field is required, false is written
    /// too, so the receiver always gets an explicit value.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"isAdd", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public bool isAdd
    {
      get { return _isAdd; }
      set { _isAdd = value; }
    }
    private string _pastTime = string.Empty;
    /// <summary>
    /// This follows the same optional-string rule as oldSkill. An empty or null value is left off
    /// the wire and reads back as string.Empty.
    /// </summary>
    [global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"pastTime", DataFormat = global::ProtoBuf.DataFormat.Default)]
    [global::System.ComponentModel.DefaultValue("")]
    public string pastTime
    {
      get { return _pastTime; }
      set { _pastTime = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.ADD_TITLE, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101109)]
      eMsgID = 1101109
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResBroadRein")]
  public class ResBroadRein : global::ProtoBuf.IExtensible
  {
    public ResBroadRein() {}
    
    private int _entityId;
    /// <summary>
    /// This puts entityId at tag 1 and transferLevel at tag 2, the reverse of ResRein, where
    /// transferLevel is tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _transferLevel;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"transferLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int transferLevel
    {
      get { return _transferLevel; }
      set { _transferLevel = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.BROAD_REIN, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101110)]
      eMsgID = 1101110
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResBroadLevel")]
  public class ResBroadLevel : global::ProtoBuf.IExtensible
  {
    public ResBroadLevel() {}
    
    private int _entityId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private int _level;
    /// <summary>
    /// level is tag 2 here because entityId takes tag 1. This matches the layout of ResBroadRein
    /// rather than ResLevelUp.
    /// </summary>
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"level", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int level
    {
      get { return _level; }
      set { _level = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.BROAD_LEVEL, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101111)]
      eMsgID = 1101111
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResExpToCultivation")]
  public class ResExpToCultivation : global::ProtoBuf.IExtensible
  {
    public ResExpToCultivation() {}
    
    private int _times;
    /// <summary>
    /// times is a required 32-bit varint, so zero is written too: 0x08 0x00.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int times
    {
      get { return _times; }
      set { _times = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.EXP_TO_CULITIVATION, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101112)]
      eMsgID = 1101112
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResAmbitInfo")]
  public class ResAmbitInfo : global::ProtoBuf.IExtensible
  {
    public ResAmbitInfo() {}
    
    private int _curId;
    /// <summary>
    /// curId takes tag 1 and entityId tag 2. That is the opposite of ResUseTitle and the broadcast
    /// types, where entityId is always tag 1.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"curId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int curId
    {
      get { return _curId; }
      set { _curId = value; }
    }
    private int _entityId;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int entityId
    {
      get { return _entityId; }
      set { _entityId = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.UP_AMBIT, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1101114)]
      eMsgID = 1101114
    }
  }
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqUpAmbit")]
  public class ReqUpAmbit : global::ProtoBuf.IExtensible
  {
    /// <summary>
    /// This type declares no fields. Its serialized form is zero bytes unless extension data was
    /// captured, and it is told apart from other messages only by its MsgID.
    /// </summary>
    public ReqUpAmbit() {}
    
    private global::ProtoBuf.IExtension extensionObject;
    /// <summary>
    /// With no declared tags, any tag read into this type lands in extensionObject and is written
    /// back out.
    /// </summary>
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // Sent as 1102162 by CRoleService.ReqUpAmbit.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      /// <summary>
      /// Casting ReqUpAmbit.MsgID.eMsgID to int gives 1102162. The enum is the only place this type
      /// carries its id.
      /// </summary>
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1102162)]
      eMsgID = 1102162
    }
  }

}
