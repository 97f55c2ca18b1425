/*
 * Protobuf message with no fields; its body encodes to zero bytes, and any unknown fields received
 * are kept only in the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructResetGodLamp")]
    public class S2CStructResetGodLamp : IExtensible
    {
        public S2CStructResetGodLamp() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
