/*
 * Carries no declared fields, so a decoded instance is empty; any tags on the wire end up in the
 * extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructBroadcastAchieve")]
    public class S2CStructBroadcastAchieve : IExtensible
    {
        public S2CStructBroadcastAchieve() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
