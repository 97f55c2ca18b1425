/*
 * Message with no declared fields: an instance with no extension data serializes to zero bytes,
 * and any fields read into it end up in the extension store.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CConsumeInfo")]
    public class S2CConsumeInfo : IExtensible
    {
        public S2CConsumeInfo() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
