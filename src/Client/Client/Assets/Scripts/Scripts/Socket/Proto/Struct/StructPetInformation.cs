/*
 * Carries petLevel and petBlessing as two required ints in tags 1 and 2. StructPlayerInfo embeds
 * this message as its beast field.
 */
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
        /// <summary>
        /// Both fields are written because they are required. A petLevel of 1 encodes as 08 01, and
        /// a petBlessing of 0 encodes as 10 00.
        /// </summary>
        [ProtoMember(1, IsRequired = true, Name=@"petLevel", DataFormat = DataFormat.TwosComplement)]
        public int petLevel
        {
          get { return _petLevel; }
          set { _petLevel = value; }
        }
        private int _petBlessing;
        [ProtoMember(2, IsRequired = true, Name=@"petBlessing", DataFormat = DataFormat.TwosComplement)]
        public int petBlessing
        {
          get { return _petBlessing; }
          set { _petBlessing = value; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
