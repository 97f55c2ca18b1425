/*
 * Holds a repeated rooms field of StructPvpBattleRoom entries under tag 1, decoded by
 * protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPVPRoomList")]
    public class S2CStructPVPRoomList : IExtensible
    {
        public S2CStructPVPRoomList() {}
        
        /// <summary>
        /// Never null; each room is appended in wire order, and an absent tag 1 yields an empty
        /// list.
        /// </summary>
        private readonly List<StructPvpBattleRoom> _rooms = new List<StructPvpBattleRoom>();
        [ProtoMember(1, Name=@"rooms", DataFormat = DataFormat.Default)]
        public List<StructPvpBattleRoom> rooms
        {
          get { return _rooms; }
        }
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
