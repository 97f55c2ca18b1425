/*
 * Has no declared fields; decoding yields an empty instance, with any tags on the wire kept in the
 * extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPveGameCopyMainAi")]
    public class S2CStructPveGameCopyMainAi : IExtensible
    {
        public S2CStructPveGameCopyMainAi() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
