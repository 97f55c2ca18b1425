/*
 * Has no declared fields; a decoded instance carries nothing except any unknown tags kept in the
 * extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifeStoneMerge")]
    public class S2CStructLifeStoneMerge : IExtensible
    {
        public S2CStructLifeStoneMerge() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
