/*
 * Carries one repeated list, rewards of StructActivityReward under tag 1, which protobuf-net fills
 * by appending items while reading.
 */
using System.Collections.Generic;

using System;
using ProtoBuf;

namespace socket_struct
{
    [Serializable, ProtoContract(Name=@"S2CDayOnlineRewards")]
    public class S2CDayOnlineRewards : IExtensible
    {
        public S2CDayOnlineRewards() {}
        
        /// <summary>
        /// The list exists from construction and cannot be replaced, so an empty message yields an
        /// empty list rather than null.
        /// </summary>
        private readonly List<StructActivityReward> _rewards = new List<StructActivityReward>();
        [ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
        public List<StructActivityReward> rewards
        {
          get { return _rewards; }
        }
    
    
        private IExtension extensionObject;
        IExtension IExtensible.GetExtensionObject(bool createIfMissing)
          { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
    }
    
}
