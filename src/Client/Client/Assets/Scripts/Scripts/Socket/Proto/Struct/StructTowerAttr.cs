/*
 * Defines a protobuf-net message with no declared fields: an instance encodes to zero bytes, and
 * any field received is kept only in the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructTowerAttr")]
    public class StructTowerAttr : IExtensible
    {
        public StructTowerAttr() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
