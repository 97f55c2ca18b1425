/*
 * Carries a single required room_id under tag 1, which protobuf-net reads and writes through the
 * attributes.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"C2SStructPvpEnterRoom")]
    public class C2SStructPvpEnterRoom : IExtensible
    {
        public C2SStructPvpEnterRoom() {}
        
        private int _room_id;
        /// <summary>
        /// IsRequired means a room_id of 0 is sent explicitly instead of being dropped as a
        /// default.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"room_id", DataFormat = DataFormat.TwosComplement)]
        public int room_id
        {
          get { return _room_id; }
          set { _room_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
