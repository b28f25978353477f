/*
 * Defines two protobuf-net contracts for checking a recharge. The request carries an integer payId
 * and two strings, and the reply carries a result string and a param string. Each class keeps its
 * values in private backing fields and exposes them through properties whose ProtoMember numbers
 * are the wire tags. Each also holds a nested MsgID enum with a single value, the message id. Both
 * ids begin with 131, as the file name does.
 */
namespace Message {

  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ReqCheckRecharge")]
  public class ReqCheckRecharge : global::ProtoBuf.IExtensible
  {
    public ReqCheckRecharge() {}
    
    private int _payId;
    /// <summary>
    /// Tags 1 to 3 identify these values on the wire, so renumbering them breaks decoding on the
    /// other side. IsRequired writes payId even when it is 0, and TwosComplement makes a negative
    /// payId a 10-byte varint while 5 takes one byte.
    /// </summary>
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"payId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
    public int payId
    {
      get { return _payId; }
      set { _payId = value; }
    }
    private string _data;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string data
    {
      get { return _data; }
      set { _data = value; }
    }
    private string _param;
    [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string param
    {
      get { return _param; }
      set { _param = value; }
    }
    /// <summary>
    /// Holds fields the contract does not know, so a message that is decoded and sent on keeps
    /// them; it stays null until the library asks with createIfMissing true.
    /// </summary>
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // Sent as 1312207 by RechargeService.ReqCheckRecharge.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1312207)]
      eMsgID = 1312207
    }
  }
  /// <summary>
  /// result "ok" means the purchase is confirmed; param is then a JSON object with the purchase.
  /// </summary>
  [System.Serializable]
    [global::ProtoBuf.ProtoContract(Name=@"ResCheckRecharge")]
  public class ResCheckRecharge : global::ProtoBuf.IExtensible
  {
    public ResCheckRecharge() {}
    
    private string _result;
    [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"result", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string result
    {
      get { return _result; }
      set { _result = value; }
    }
    private string _param;
    [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"param", DataFormat = global::ProtoBuf.DataFormat.Default)]
    public string param
    {
      get { return _param; }
      set { _param = value; }
    }
    private global::ProtoBuf.IExtension extensionObject;
    global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
      => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);

    // No id for this message in the code: it is EEventID.RECHARGE_EVENT, the value chosen there.
      [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
    public enum MsgID
    {
            
      [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1311107)]
      eMsgID = 1311107
    }
  }

}
