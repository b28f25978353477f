/*
 * Defines the protobuf-net reply that places the role on a map: map id, position, entity id, an
 * optional direction, line id and world server id, tagged 1 to 6 in that order. The backing fields
 * are grouped at the top, and the properties below them carry the wire tags. The nested MsgID enum
 * holds the id 1011102.
 */
using System;
using ProtoBuf;

namespace Message
{
    [global::System.Serializable, global::ProtoBuf.ProtoContract(Name = @"ResPlayerEnterMap")]
    public partial class ResPlayerEnterMap : global::ProtoBuf.IExtensible
    {
        /// <summary>
        /// The local role enters a map. direction may be left out.
        /// </summary>
        private int _mapId;
        private KVector3 _position;
        private int _entityId;
        /// <summary>
        /// Starts null, so a message built without a direction sends nothing for tag 4; the
        /// DefaultValue(null) on the property matches this starting value.
        /// </summary>
        private KVector3 _direction = null;
        private int _lineId;
        private int _worldServeId;
        private global::ProtoBuf.IExtension extensionObject;

        // No id for this message in the code: it is EEventID.PLAYER_ENTER_MAP, the value chosen there.
        [global::ProtoBuf.ProtoContract(Name = @"MsgID")]
        [global::System.Serializable]
        public enum MsgID
        {

            [global::ProtoBuf.ProtoEnum(Name = @"eMsgID", Value = 1011102)]
            eMsgID = 1011102
        }

        [global::ProtoBuf.ProtoMember(1, IsRequired = true, Name = @"mapId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int mapId
        {
            get { return _mapId; }
            set { _mapId = value; }
        }

        [global::ProtoBuf.ProtoMember(2, IsRequired = true, Name = @"position", DataFormat = global::ProtoBuf.DataFormat.Default)]
        public KVector3 position
        {
            get { return _position; }
            set { _position = value; }
        }

        [global::ProtoBuf.ProtoMember(3, IsRequired = true, Name = @"entityId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int entityId
        {
            get { return _entityId; }
            set { _entityId = value; }
        }

        /// <summary>
        /// The only field with IsRequired false: a null direction is left out of the bytes, and a
        /// reader that sees no tag 4 keeps the null from the field initializer.
        /// </summary>
        [global::ProtoBuf.ProtoMember(4, IsRequired = false, Name = @"direction", DataFormat = global::ProtoBuf.DataFormat.Default)]
        [global::System.ComponentModel.DefaultValue(null)]
        public KVector3 direction
        {
            get { return _direction; }
            set { _direction = value; }
        }

        [global::ProtoBuf.ProtoMember(5, IsRequired = true, Name = @"lineId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int lineId
        {
            get { return _lineId; }
            set { _lineId = value; }
        }

        /// <summary>
        /// worldServeId and lineId are both plain varints written even when they are 0, so a
        /// serialized message carries a value for each.
        /// </summary>
        [global::ProtoBuf.ProtoMember(6, IsRequired = true, Name = @"worldServeId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
        public int worldServeId
        {
            get { return _worldServeId; }
            set { _worldServeId = value; }
        }
        global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
        { return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }

}
