/*
 * Protobuf message holding a repeated list of StructSkill entries under field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructSkills")]
    public class S2CStructSkills : IExtensible
    {
        public S2CStructSkills() {}
        
        /// <summary>
        /// Never null, since it is created with the object; decoding appends to it, so merging a
        /// second payload into the same instance would mix entries.
        /// </summary>
        private readonly List<StructSkill> _skills = new List<StructSkill>();
        [ProtoMember(1, Name=@"skills", DataFormat = DataFormat.Default)]
        public List<StructSkill> skills
        {
          get { return _skills; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
