/*
 * Carries a protobuf message with a room id, a copy id and a list of player records. protobuf-net
 * reads and writes it by the field number on each property.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveRoomStart")]
    public class S2CStructPveRoomStart : IExtensible
    {
        public S2CStructPveRoomStart() {}
        
        private int _room_id;
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        private int _copy_id;
        [ProtoMember(2, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
        /// <summary>
        /// Getter-only list created once, and protobuf-net appends decoded entries to it. An empty
        /// list puts nothing on the wire, so an absent field and zero players look the same on
        /// receipt.
        /// </summary>
        private readonly List<StructPlayerInfo> _player_attrs = new List<StructPlayerInfo>();
        [ProtoMember(3, Name=@"player_attrs", DataFormat = DataFormat.Default)]
        public List<StructPlayerInfo> player_attrs
        {
          get { return _player_attrs; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
