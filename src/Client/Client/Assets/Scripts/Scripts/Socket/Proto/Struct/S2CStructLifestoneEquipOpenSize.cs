/*
 * Declares no fields, so decoding yields an empty instance; tags present on the wire are held in
 * the extension object.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifestoneEquipOpenSize")]
    public class S2CStructLifestoneEquipOpenSize : IExtensible
    {
        public S2CStructLifestoneEquipOpenSize() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
