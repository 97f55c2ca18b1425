/*
 * Declares no fields, so a decoded instance is empty apart from any unknown tags kept in the
 * extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvaiRewards")]
    public class S2CStructPvaiRewards : IExtensible
    {
        public S2CStructPvaiRewards() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
