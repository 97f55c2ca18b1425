using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifeStoneBatchRefineResp")]
    public class S2CStructLifeStoneBatchRefineResp : IExtensible
    {
        public S2CStructLifeStoneBatchRefineResp() {}
        
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
