/*
 * A three-component float vector as a protobuf message, nested by KEntity for position and
 * direction. All three coordinates are required and written as fixed 4-byte values rather than
 * varints, so a vector at the origin still costs the same bytes as any other.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"KVector3")]
		public class KVector3 : IExtensible
		{
			
			private float _x;
			[ProtoMember(1, IsRequired = true, Name=@"x", DataFormat = DataFormat.FixedSize)]
			public float x
			{
				get { return _x; }
				set { _x = value; }
			}
			private float _y;
			[ProtoMember(2, IsRequired = true, Name=@"y", DataFormat = DataFormat.FixedSize)]
			public float y
			{
				get { return _y; }
				set { _y = value; }
			}
			private float _z;
			[ProtoMember(3, IsRequired = true, Name=@"z", DataFormat = DataFormat.FixedSize)]
			public float z
			{
				get { return _z; }
				set { _z = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
