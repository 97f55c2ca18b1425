/*
 * Declares no fields, so decoding always yields an empty instance; any tags present on the wire
 * are kept in the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructAchieves")]
    public class S2CStructAchieves : IExtensible
    {
        public S2CStructAchieves() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
