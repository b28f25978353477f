/*
 * A single numeric property with three required fields: an int type code, an int value-type code
 * and a float value.
 */
using System;
using ProtoBuf;
namespace Message
{
		[Serializable, ProtoContract(Name=@"Property")]
		public class Property : IExtensible
		{
			
			private int _type;
			/// <summary>
			/// TwosComplement writes a plain varint. Small non-negative codes take one byte, but
			/// any negative code takes the full ten.
			/// </summary>
			[ProtoMember(1, IsRequired = true, Name=@"type", DataFormat = DataFormat.TwosComplement)]
			public int type
			{
				get { return _type; }
				set { _type = value; }
			}
			private int _valueType;
			[ProtoMember(2, IsRequired = true, Name=@"valueType", DataFormat = DataFormat.TwosComplement)]
			public int valueType
			{
				get { return _valueType; }
				set { _valueType = value; }
			}
			private float _value;
			/// <summary>
			/// Always four fixed bytes, the same encoding as the KVector3 coordinates.
			/// </summary>
			[ProtoMember(3, IsRequired = true, Name=@"value", DataFormat = DataFormat.FixedSize)]
			public float value
			{
				get { return _value; }
				set { _value = value; }
			}
			private IExtension extensionObject;
			
			
			IExtension IExtensible.GetExtensionObject(bool createIfMissing)
				{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
		}
	
}
