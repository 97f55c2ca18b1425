/*
 * Protobuf message with two 64-bit ids, role_id as field 1 and master_id as field 2, each encoded
 * as a plain varint.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpOutRoom")]
    public class S2CStructPvpOutRoom : IExtensible
    {
        public S2CStructPvpOutRoom() {}
        
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        /// <summary>
        /// The wire carries only the number 2, not the name, so renumbering this member breaks
        /// decoding against the other side while renaming the property does not.
        /// </summary>
        private long _master_id;
        [ProtoMember(2, IsRequired = true, Name=@"master_id", DataFormat = DataFormat.TwosComplement)]
        public long master_id
        {
          get { return _master_id; }
          set { _master_id = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
