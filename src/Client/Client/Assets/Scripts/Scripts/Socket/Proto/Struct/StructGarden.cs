/*
 * Carries a garden state message: a required flower_seeds count in tag 1 and a repeated list of
 * StructLand entries in tag 2, with an extension slot for undeclared fields.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"StructGarden")]
    public class StructGarden : IExtensible
    {
        public StructGarden() {}
        
        private int _flower_seeds;
        [ProtoMember(1, IsRequired = true, Name=@"flower_seeds", DataFormat = DataFormat.TwosComplement)]
        public int flower_seeds
        {
          get { return _flower_seeds; }
          set { _flower_seeds = value; }
        }
        /// <summary>
        /// The list is created once and has no setter, so deserialization appends into it and it is
        /// never null. An empty list writes nothing for tag 2.
        /// </summary>
        private readonly List<StructLand> _lands = new List<StructLand>();
        [ProtoMember(2, Name=@"lands", DataFormat = DataFormat.Default)]
        public List<StructLand> lands
        {
          get { return _lands; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
