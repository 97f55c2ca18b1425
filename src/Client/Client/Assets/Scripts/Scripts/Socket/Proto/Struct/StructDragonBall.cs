/*
 * Empty protobuf contract: it declares no fields, encodes to zero bytes of its own and keeps
 * unknown fields only through IExtensible.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructDragonBall")]
    public class StructDragonBall : IExtensible
    {
        public StructDragonBall() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
