using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructPetInformation")]
    public class StructPetInformation : IExtensible
    {
        public StructPetInformation() {}
        
        private int _petLevel;
        [ProtoMember(1, IsRequired = true, Name=@"petLevel", DataFormat = DataFormat.TwosComplement)]
        public int petLevel
        {
          get { return _petLevel; }
          set { _petLevel = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
