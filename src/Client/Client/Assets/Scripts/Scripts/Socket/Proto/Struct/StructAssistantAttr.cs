/*
 * Empty protobuf contract: no members are numbered, so any fields received are held only in the
 * extension object and written back unchanged.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructAssistantAttr")]
    public class StructAssistantAttr : IExtensible
    {
        public StructAssistantAttr() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
