/*
 * A protobuf-net message with one repeated rooms field of StructPveBattleRoom entries under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveRoomList")]
    public class S2CStructPveRoomList : IExtensible
    {
        public S2CStructPveRoomList() {}
        
        /// <summary>
        /// Read-only and created up front; decoded rooms are appended through the getter, giving an
        /// empty list when none arrive.
        /// </summary>
        private readonly List<StructPveBattleRoom> _rooms = new List<StructPveBattleRoom>();
        [ProtoMember(1, Name=@"rooms", DataFormat = DataFormat.Default)]
        public List<StructPveBattleRoom> rooms
        {
          get { return _rooms; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
