/*
 * A required int room_id (tag 1) plus a repeated list of StructPveBattleRoomPlace entries (tag 2).
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveRoomEnter")]
    public class S2CStructPveRoomEnter : IExtensible
    {
        public S2CStructPveRoomEnter() {}
        
        /// <summary>
        /// A varint under key 0x08, always written because IsRequired is set.
        /// </summary>
        private int _room_id;
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        /// <summary>
        /// Never null; each place is appended in wire order, and the list is empty when tag 2 is
        /// absent.
        /// </summary>
        private readonly List<StructPveBattleRoomPlace> _room_places = new List<StructPveBattleRoomPlace>();
        [ProtoMember(2, Name=@"room_places", DataFormat = DataFormat.Default)]
        public List<StructPveBattleRoomPlace> room_places
        {
          get { return _room_places; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
