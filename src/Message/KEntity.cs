/*
 * Describes one entity as a protobuf-net message: an int id, a position and a direction held as
 * nested KVector3 messages, an int state, an int show id and an optional text parameter. Fields 1
 * to 5 are required, so each is written even when it holds zero. Field 6 is left off the wire
 * while it equals its empty-string default.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"KEntity")]
		public class KEntity : IExtensible
		{
			
			private int _KEntityId;
			[ProtoMember(1, IsRequired = true, Name=@"KEntityId", DataFormat = DataFormat.TwosComplement)]
			public int KEntityId
			{
				get { return _KEntityId; }
				set { _KEntityId = value; }
			}
			/// <summary>
			/// Written as a length-delimited nested message. It has no initializer, so it stays
			/// null until a position is assigned.
			/// </summary>
			private KVector3 _curPos;
			[ProtoMember(2, IsRequired = true, Name=@"curPos", DataFormat = DataFormat.Default)]
			public KVector3 curPos
			{
				get { return _curPos; }
				set { _curPos = value; }
			}
			private int _state;
			[ProtoMember(3, IsRequired = true, Name=@"state", DataFormat = DataFormat.TwosComplement)]
			public int state
			{
				get { return _state; }
				set { _state = value; }
			}
			private KVector3 _direction;
			[ProtoMember(4, IsRequired = true, Name=@"direction", DataFormat = DataFormat.Default)]
			public KVector3 direction
			{
				get { return _direction; }
				set { _direction = value; }
			}
			private int _showId;
			[ProtoMember(5, IsRequired = true, Name=@"showId", DataFormat = DataFormat.TwosComplement)]
			public int showId
			{
				get { return _showId; }
				set { _showId = value; }
			}
			/// <summary>
			/// The string.Empty initializer matches the DefaultValue below. An empty value is
			/// therefore skipped when writing, and a reader that finds no field 6 keeps "" rather
			/// than null.
			/// </summary>
			private string _activityParam = string.Empty;
			[ProtoMember(6, IsRequired = false, Name=@"activityParam", DataFormat = DataFormat.Default)]
			[global::System.ComponentModel.DefaultValue("")]
			public string activityParam
			{
				get { return _activityParam; }
				set { _activityParam = value; }
			}
			/// <summary>
			/// Holds fields this contract does not declare. GetExtensionObject below creates it on
			/// demand, so unknown fields read in can be written back out.
			/// </summary>
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
