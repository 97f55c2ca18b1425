/*
 * Message body with one required integer, battle_id, under tag 1, serialized by protobuf-net
 * through the attributes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPveRoomList")]
    public class C2SStructPveRoomList : IExtensible
    {
        public C2SStructPveRoomList() {}
        
        private int _battle_id;
        /// <summary>
        /// Required, so a battle_id of 0 is still written, as the key byte plus a one-byte varint.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"battle_id", DataFormat = DataFormat.TwosComplement)]
        public int battle_id
        {
          get { return _battle_id; }
          set { _battle_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
