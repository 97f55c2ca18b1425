/*
 * Two required varint ints, room_id under tag 1 and copy_id under tag 2, handled by protobuf-net.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveRoomCreate")]
    public class S2CStructPveRoomCreate : IExtensible
    {
        public S2CStructPveRoomCreate() {}
        
        /// <summary>
        /// Key byte 0x08; a room_id of 150 encodes as 96 01 after the key.
        /// </summary>
        private int _room_id;
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
        /// <summary>
        /// Written even when it is 0 because IsRequired is set; the key byte is 0x10.
        /// </summary>
        private int _copy_id;
        [ProtoMember(2, IsRequired = true, Name=@"copy_id", DataFormat = DataFormat.TwosComplement)]
        public int copy_id
        {
          get { return _copy_id; }
          set { _copy_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
