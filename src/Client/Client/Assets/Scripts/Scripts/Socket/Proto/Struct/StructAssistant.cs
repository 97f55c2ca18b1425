/*
 * Protobuf contract with no declared fields; serializing it writes nothing beyond unknown fields
 * kept in its extension object from an earlier decode.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructAssistant")]
    public class StructAssistant : IExtensible
    {
        public StructAssistant() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
