using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructLifestoneEquipOpenSize")]
    public class S2CStructLifestoneEquipOpenSize : IExtensible
    {
        public S2CStructLifestoneEquipOpenSize() {}
        
        private int _group;
        [ProtoMember(1, IsRequired = true, Name=@"group", DataFormat = DataFormat.TwosComplement)]
        public int group
        {
          get { return _group; }
          set { _group = value; }
        }

        private int _size;
        [ProtoMember(2, IsRequired = true, Name=@"size", DataFormat = DataFormat.TwosComplement)]
        public int size
        {
          get { return _size; }
          set { _size = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
