/*
 * Declares the protobuf-net wire contracts for task messages: six Req-prefixed messages that each
 * carry a required int type, and four Res-prefixed messages that carry task data, a task type, a
 * daily count or a task id. ReqSubmitTask also carries an optional times count that defaults to 1.
 * Every class maps its properties to fixed ProtoMember numbers and nests a MsgID enum holding one
 * numeric identifier. Each class also keeps an extension object, so fields this code does not
 * declare survive a read and rewrite. The serializer works from the attributes, so field numbers
 * and enum values form the contract, while property names never reach the wire.
 */
using ProtoBuf;

namespace Message
{
    [global::ProtoBuf.ProtoContract(Name=@"ReqAcceptTask")]
    [global::System.Serializable]
    public partial class ReqAcceptTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Backing field for field 1. Because the member is required, it is written even when it
        /// holds 0, so the receiver always gets an explicit value.
        /// </summary>
        private int _type;
        /// <summary>
        /// TwosComplement encodes the int as a plain varint. Small non-negative values take one or
        /// two bytes, but any negative value takes ten.
        /// </summary>
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Storage for unknown fields. It stays null until GetExtensionObject is asked to create
        /// it, which happens when the payload has a field number this class does not map.
        /// </summary>
        private global::ProtoBuf.IExtension extensionObject;
        /// <summary>
        /// The nested enum is not a serialized field. Its single value differs from every other
        /// MsgID in this file, so the message type can be told apart by it.
        /// </summary>
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111201)]
            eMsgID = 111201
        }

        /// <summary>
        /// Explicit IExtensible implementation. The Extensible helper allocates into
        /// extensionObject only when createIfMissing is true; otherwise it returns whatever is
        /// already stored.
        /// </summary>
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqWaiverTrainingTask")]
    [global::System.Serializable]
    public partial class ReqWaiverTrainingTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// For an equal type value, the serialized bytes are identical to those of ReqAcceptTask,
        /// because protobuf writes no type name. Only the MsgID value separates the two.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111202)]
            eMsgID = 111202
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
             => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqSubmitTask")]
    [global::System.Serializable]
    public partial class ReqSubmitTask : global::ProtoBuf.IExtensible
    {
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        /// <summary>
        /// Initialized to 1 to match DefaultValue(1). protobuf-net omits times from the output when
        /// it equals 1, and when reading it leaves the field untouched if the field is absent.
        /// Without this initializer, an omitted 1 would come back as 0.
        /// </summary>
        private int _times = 1;
        /// <summary>
        /// Optional field 2. For example, times = 3 is written as a tag for field 2 followed by the
        /// varint 3, while times = 1 produces no bytes at all.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"times", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        [global::System.ComponentModel.DefaultValue(1)]
        public int times
        {
            get { return _times; }
            set { _times = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111203)]
            eMsgID = 111203
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqOneKeyFinishTask")]
    [global::System.Serializable]
    public partial class ReqOneKeyFinishTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same single required int layout as the other task requests. The meaning of type is
        /// shared with them and only the MsgID differs.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111204)]
            eMsgID = 111204
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqQuicklyFinishTrainingTask")]
    [global::System.Serializable]
    public partial class ReqQuicklyFinishTrainingTask : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// A negative type would cost ten bytes on the wire under TwosComplement. Zero still costs
        /// one tag and one byte, because the field is required.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111205)]
            eMsgID = 111205
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ReqEnterTaskDungeon")]
    [global::System.Serializable]
    public partial class ReqEnterTaskDungeon : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Same one-field shape again. Keeping field number 1 for type across these requests lets
        /// one encoder pattern serve them all.
        /// </summary>
        private int _type;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int type
        {
            get { return _type; }
            set { _type = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=111206)]
            eMsgID = 111206
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
     }

    [global::ProtoBuf.ProtoContract(Name=@"ResTaskInfo")]
    [global::System.Serializable]
    public partial class ResTaskInfo : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The only member uses field number 2, and number 1 is left unused. The wire format
        /// matches on the number, not on the member's position in the class, so renumbering this
        /// breaks existing payloads.
        /// </summary>
        private KTaskData _data;
        /// <summary>
        /// DataFormat.Default writes KTaskData as a nested, length-prefixed message. Being
        /// required, it is emitted even when all of its own fields hold defaults.
        /// </summary>
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"data", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KTaskData data
        {
            get { return _data; }
            set { _data = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1111202)]
            eMsgID = 1111202
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ResFinsh")]
    [global::System.Serializable]
    public partial class ResFinsh : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Carries only the task type, as field 1, so its bytes look the same as those of the
        /// int-only requests. The MsgID is again the only distinguisher.
        /// </summary>
        private int _taskType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1111203)]
            eMsgID = 1111203
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ResTodayNum")]
    [global::System.Serializable]
    public partial class ResTodayNum : global::ProtoBuf.IExtensible
    {
        private int _taskType;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskType
        {
            get { return _taskType; }
            set { _taskType = value; }
        }
        /// <summary>
        /// Field 2 is also required, so a count of 0 is still sent explicitly rather than being
        /// dropped from the payload.
        /// </summary>
        private int _todayNum;
        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name=@"todayNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int todayNum
        {
            get { return _todayNum; }
            set { _todayNum = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1111204)]
            eMsgID = 1111204
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }

    [global::ProtoBuf.ProtoContract(Name=@"ResDailyFirstTaskId")]
    [global::System.Serializable]
    public partial class ResDailyFirstTaskId : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// Required id in field 1, written even when 0. A reader therefore always receives a value,
        /// never a missing field.
        /// </summary>
        private int _taskId;
        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name=@"taskId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int taskId
        {
            get { return _taskId; }
            set { _taskId = value; }
        }
        private global::ProtoBuf.IExtension extensionObject;
        [global::ProtoBuf.ProtoContract(Name=@"MsgID")]
        public enum MsgID
        {
            [global::ProtoBuf.ProtoEnum(Name=@"eMsgID", Value=1111205)]
            eMsgID = 1111205
        }
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
            => global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing);
    }
}
