/*
 * Protobuf contract with no numbered members; its only state is the extension object, which keeps
 * unknown fields across decode and re-encode.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructDimension3")]
    public class StructDimension3 : IExtensible
    {
        public StructDimension3() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
