/*
 * Protobuf message whose only content is a repeated list of StructReward entries under field 1.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CStructPvpRewards")]
    public class S2CStructPvpRewards : IExtensible
    {
        public S2CStructPvpRewards() {}
        
        /// <summary>
        /// Readonly and set once, so decoding fills this same list rather than replacing it; an
        /// empty list sends no bytes.
        /// </summary>
        private readonly List<StructReward> _rewards = new List<StructReward>();
        [ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
