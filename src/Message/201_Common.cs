/*
 * ResPaySuccess carries a required PayId int and an order string. ResCrossDay declares no fields,
 * so its encoded body is empty and its nested MsgID value alone identifies it.
 */
namespace Message {

  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResPaySuccess")]
  public class ResPaySuccess : global::ProtoBuf.IExtensible
  {
    public ResPaySuccess() {}
    
    private int _PayId;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"PayId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int PayId
    {
      get { return _PayId; }
      set { _PayId = value; }
    }
    /// <summary>
    /// order is a length-delimited string in tag 2; the code does not parse it or relate it to
    /// PayId.
    /// </summary>
    private string _order;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"order", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string order
    {
      get { return _order; }
      set { _order = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1631101)]
      eMsgID = 1631101
    }
  }
  [System.Serializable]
  [global::ProtoBuf.ProtoContract(Name=@"ResCrossDay")]
  public class ResCrossDay : global::ProtoBuf.IExtensible
  {
    public ResCrossDay() {}
    /// <summary>
    /// With no fields, an instance carries state only through this extension store, which is filled
    /// if a decode meets undeclared fields.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1631102)]
      eMsgID = 1631102
    }
  }
}
