/*
 * Protobuf contract declaring no fields; an instance encodes to an empty body unless it carries
 * unknown fields from decoding.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructBall")]
    public class StructBall : IExtensible
    {
        public StructBall() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
