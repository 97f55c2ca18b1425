/*
 * Wraps one optional StructPveBattleRoomPlace, room_place, under tag 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveEnterRoomPlace")]
    public class S2CStructPveEnterRoomPlace : IExtensible
    {
        public S2CStructPveEnterRoomPlace() {}
        
        /// <summary>
        /// Nothing is written while it is null, and a payload without tag 1 decodes to null, so
        /// readers must check it before use.
        /// </summary>
        private StructPveBattleRoomPlace _room_place = null;
        [ProtoMember(1, IsRequired = false, Name=@"room_place", DataFormat = DataFormat.Default)]
        [System.ComponentModel.DefaultValue(null)]
        public StructPveBattleRoomPlace room_place
        {
          get { return _room_place; }
          set { _room_place = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
