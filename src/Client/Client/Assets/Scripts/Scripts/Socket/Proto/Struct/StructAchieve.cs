/*
 * Empty protobuf contract with no members; it encodes to zero bytes and keeps only unknown fields
 * received, in its extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructAchieve")]
    public class StructAchieve : IExtensible
    {
        public StructAchieve() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
