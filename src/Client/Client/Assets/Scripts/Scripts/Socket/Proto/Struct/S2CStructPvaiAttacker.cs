/*
 * Pairs a required long role_id (tag 1) with a required string role_name (tag 2).
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvaiAttacker")]
    public class S2CStructPvaiAttacker : IExtensible
    {
        public S2CStructPvaiAttacker() {}
        
        /// <summary>
        /// A varint long under key 0x08; ids below 128 take one byte.
        /// </summary>
        private long _role_id;
        [ProtoMember(1, IsRequired = true, Name=@"role_id", DataFormat = DataFormat.TwosComplement)]
        public long role_id
        {
          get { return _role_id; }
          set { _role_id = value; }
        }
        /// <summary>
        /// Length-prefixed UTF-8 under key 0x12; null until set or decoded, since there is no
        /// initializer.
        /// </summary>
        private string _role_name;
        [ProtoMember(2, IsRequired = true, Name=@"role_name", DataFormat = DataFormat.Default)]
        public string role_name
        {
          get { return _role_name; }
          set { _role_name = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
