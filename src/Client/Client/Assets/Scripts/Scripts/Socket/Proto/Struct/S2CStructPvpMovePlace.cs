/*
 * Protobuf message pairing a 64-bit role id with an int place id; both fields are required, so
 * both are written even when zero.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpMovePlace")]
    public class S2CStructPvpMovePlace : IExtensible
    {
        public S2CStructPvpMovePlace() {}
        
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        private int _place_id;
        [ProtoMember(2, IsRequired = true, Name=@"place_id", DataFormat = DataFormat.TwosComplement)]
        public int place_id
        {
          get { return _place_id; }
          set { _place_id = value; }
        }
    
    
        /// <summary>
        /// Holds fields with unknown numbers met while decoding, so extra data from a newer sender
        /// can be kept; Extensible creates it only when called with createIfMissing set.
        /// </summary>
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
