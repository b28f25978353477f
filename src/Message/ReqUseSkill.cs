/*
 * Defines the protobuf-net request for using a skill: a string skill id (tag 1), an integer
 * selectTarget (tag 2) and a KVector3 dir (tag 3). The message id is in the nested MsgID enum, and
 * unknown fields go to an extension holder.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"ReqUseSkill")]
		public class ReqUseSkill : IExtensible
		{
			// Sent as 1032101 by CBattleService.ReqUseSkill.
			[ProtoContract(Name = @"MsgID")]
			public enum MsgID {
				[ProtoEnum(Name = @"eMsgID", Value = 1032101)]
				eMsgID = 1032101,
			}

			private string _skillID;
			[ProtoMember(1, IsRequired = true, Name=@"skillID", DataFormat = DataFormat.Default)]
			public string skillID
			{
				get { return _skillID; }
				set { _skillID = value; }
			}
			private int _selectTarget;
			/// <summary>
			/// selectTarget is a plain varint, so a negative value takes ten bytes.
			/// </summary>
			[ProtoMember(2, IsRequired = true, Name=@"selectTarget", DataFormat = DataFormat.TwosComplement)]
			public int selectTarget
			{
				get { return _selectTarget; }
				set { _selectTarget = value; }
			}
			private KVector3 _dir;
			[ProtoMember(3, IsRequired = true, Name=@"dir", DataFormat = DataFormat.Default)]
			public KVector3 dir
			{
				get { return _dir; }
				set { _dir = value; }
			}
			private IExtension extensionObject;
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
}
