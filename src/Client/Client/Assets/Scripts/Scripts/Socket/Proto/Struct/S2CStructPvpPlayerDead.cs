/*
 * Protobuf message holding a single required 64-bit role_id as field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpPlayerDead")]
    public class S2CStructPvpPlayerDead : IExtensible
    {
        public S2CStructPvpPlayerDead() {}
        
        private long _role_id;
        /// <summary>
        /// TwosComplement writes a plain varint: an id of 5 takes one byte, but any negative id is
        /// sign-extended to ten bytes.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
