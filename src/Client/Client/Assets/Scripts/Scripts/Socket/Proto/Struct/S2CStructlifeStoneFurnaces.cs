/*
 * Protobuf message carrying a repeated list of ints under field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructlifeStoneFurnaces")]
    public class S2CStructlifeStoneFurnaces : IExtensible
    {
        public S2CStructlifeStoneFurnaces() {}
        
        /// <summary>
        /// Not marked packed, so each int is written with its own field key; three values, for
        /// example, cost three keys plus their three varints.
        /// </summary>
        private readonly List<int> _furnaces = new List<int>();
        [ProtoMember(1, Name=@"furnaces", DataFormat = DataFormat.TwosComplement)]
        public List<int> furnaces
        {
          get { return _furnaces; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
